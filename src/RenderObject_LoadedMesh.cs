using UnityEngine;

// This class represents an object in the game world that is instantiated from a mesh
// and with physics and visual representation
public class RenderObject_LoadedMesh : RenderObject
{
	protected float lastScale;
	public string meshName;
	private Material loadedMaterial;	// The material LoadMaterial made for this object, if any
	
	// Construction
	public RenderObject_LoadedMesh(string meshName)
	{
		// An empty name is logged but still stored, so the later load fails instead.
		if((meshName == null) || (meshName.Length < 1))
		{
			Debug.LogError("RenderObject_LoadedMesh: meshName is null");
		}
		
		this.meshName = meshName;
	}

	// Create a game object to instantiate
	public override GameObject CreateGameObject()
	{
		return Object.Instantiate(Resources.Load(meshName)) as GameObject;
	}
	
	// Get the texture name for this object (override)
	protected virtual string TextureName()
	{
		return "Graphics/BlankWhite";
	}
	
	// Start rendering this object
	public override void StartRendering()
	{
		base.StartRendering();
		
		// The name may change through LOD swaps, so it is set again on each start.
		gameObject.name = meshName;
		
		MeshRenderer mr = gameObject.GetComponent("MeshRenderer") as MeshRenderer;
		
		// A null material from a failed load is assigned as is.
		mr.renderer.material = LoadMaterial(TextureName());
		
		// Turn off shadows
		mr.castShadows = false;
		mr.receiveShadows = false;
	}
	
	// Stop rendering this object
	public override void StopRendering()
	{
		base.StopRendering();
		
		// Destroying the object does not free the material made for it
		if(loadedMaterial != null)
		{
			Object.Destroy(loadedMaterial);
			loadedMaterial = null;
		}
	}
	
	// Update
	public override void Update()
	{
		base.Update();
	}

	// Load a standard rendering shader
	protected virtual Shader LoadShader()
	{
		return Resources.Load("Shaders/Tex") as Shader;
	}

	// Load a material
	public virtual Material LoadMaterial(string texName)
	{
		Shader shader = LoadShader();
		
		if(shader != null)
		{
		    Texture tex = (Texture)Resources.Load(texName);
		    
		    if(tex != null)
		    {
		        Material mat = new Material(shader);
		        loadedMaterial = mat;
		        
		        mat.mainTexture = tex;
		        
		        // Takes the colour as it is at load time; changing color later does not touch this
		        // material.
		        mat.color = color;
		        
		        return mat;
		    }
		    
		    Debug.LogError("Error loading texture " + texName);
	    } else
	    {
	        Debug.LogError("Error loading shader");
	    }
	    
	    return null;
	}
}
