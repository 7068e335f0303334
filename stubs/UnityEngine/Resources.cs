// Engine stand-in, not Unity: loads assets by name from the Resources folder beside the running
// assembly. The extension says the kind: .prefab a model, .mat a material, .txt a text.
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		// The asset at the path, or null
		public static Object Load(string path)
		{
			string full = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			
			if(!Directory.Exists(dir))
			{
				return null;
			}
			
			foreach(string file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
			{
				string name = Path.GetFileNameWithoutExtension(file);
				
				switch(Path.GetExtension(file))
				{
					case ".prefab":
						GameObject model = new GameObject(name);
						model.AddComponent<MeshRenderer>();
						GameObject.scene.Remove(model);
						return model;
					case ".mat":
						return new Material(null) { name = name };
					case ".txt":
						return new TextAsset { name = name, text = File.ReadAllText(file) };
				}
			}
			
			return null;
		}
	}
}
