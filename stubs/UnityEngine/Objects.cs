// Engine stand-in, not Unity: the scene and its objects, with only the members the project calls.
// The transform ignores rotation: it keeps the angles it is given, and world position and
// worldToLocalMatrix come from the parents' positions and scales alone. Destroy is immediate.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		
		// Take a scene object and its children out of the scene
		public static void Destroy(Object obj)
		{
			GameObject.scene.RemoveAll(g => g.IsUnder(obj));
		}
		
		// Copy a loaded model into the scene, with its own renderer
		public static Object Instantiate(Object original)
		{
			if(original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.AddComponent<MeshRenderer>();
			return copy;
		}
		
		// The objects of a type that are in the scene
		public static Object[] FindObjectsOfType(Type type)
		{
			return GameObject.scene.SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
		}
	}
	
	public class GameObject : Object
	{
		/// <summary>
		/// What is in the scene: every new GameObject until it is destroyed.
		/// </summary>
		public static List<GameObject> scene = new List<GameObject>();
		
		public List<Component> components = new List<Component>();
		public Transform transform;
		
		// Construction
		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		
		// Whether this object is the given one or below it
		public bool IsUnder(Object obj)
		{
			for(Transform t = transform; t != null; t = t.parent)
			{
				if(t.gameObject == obj)
				{
					return true;
				}
			}
			
			return false;
		}
		
		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}
		
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject;
		
		public Transform transform { get { return gameObject.transform; } }
		
		public Renderer renderer { get { return gameObject.components.OfType<Renderer>().FirstOrDefault(); } }
	}
	
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles = Vector3.zero;
		
		public Vector3 lossyScale { get { return (parent == null) ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
		
		public Vector3 position
		{
			get { return (parent == null) ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set { localPosition = (parent == null) ? value : parent.worldToLocalMatrix.MultiplyVector(value - parent.position); }
		}
		
		public Matrix4x4 worldToLocalMatrix
		{
			get { Vector3 s = lossyScale; return new Matrix4x4 { diagonal = new Vector3(1 / s.x, 1 / s.y, 1 / s.z) }; }
		}
	}
	
	public class Renderer : Component
	{
		public Material material;
	}
	
	public class MeshRenderer : Renderer
	{
		public bool castShadows = true;
		public bool receiveShadows = true;
	}
	
	public class MonoBehaviour : Component
	{
	}
	
	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		
		public Material(Shader shader)
		{
		}
	}
	
	public class Shader : Object
	{
	}
	
	public class Texture : Object
	{
	}
	
	public class TextAsset : Object
	{
		public string text;
	}
}
