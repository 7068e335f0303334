using UnityEngine;

// This class represents one tooth: its enamel and dentine parts
public class Tooth
{
	public bool upper;
	public bool right;
	
	public RenderObject_Tooth enamelObject;
	public RenderObject_Tooth dentineObject;
	
	// Construction, for map index n; 16-31 mirror 0-15 and share their meshes
	public Tooth(int n)
	{
		upper = (n % 16) < 8;
		right = n >= 16;
		
		string meshName = (upper ? "Models/Upper" : "Models/Lower") + (n % 8 + 1);
		
		enamelObject = new RenderObject_Tooth(meshName, "Enamel", this);
		enamelObject.explodeEffect = 1.0f;
		
		dentineObject = new RenderObject_Tooth(meshName, "Dentine", this);
	}
	
	// Update
	public void Update()
	{
		enamelObject.Update();
		dentineObject.Update();
	}
	
	// Drop away, or come back
	public void Drop(bool drop)
	{
		enamelObject.dropAway = drop;
		dentineObject.dropAway = drop;
	}
	
	// Change the LOD
	public void ChangeLOD(int lod)
	{
		enamelObject.ChangeLOD(lod);
		dentineObject.ChangeLOD(lod);
	}
}
