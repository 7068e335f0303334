using UnityEngine;

// This class represents an arrow object with a render graphic
public class RenderObject_Arrow : RenderObject_LoadedMesh
{
	public const int ARROWTYPE_NONE = 0;
	public const int ARROWTYPE_ENAMEL = 1;
	public const int ARROWTYPE_DENTINE = 2;
	
	public const float ARROW_SCALE = 0.5f;
	
	private Tooth theTooth;
	
	private int arrowType = ARROWTYPE_NONE;
	
	private float scale = ARROW_SCALE;
	
	// Construction
	public RenderObject_Arrow(Tooth tooth, int type, float sc = ARROW_SCALE) : base("Models/Arrow")
	{
		theTooth = tooth;
		arrowType = type;
		scale = sc;
	}
	
	// Get the root of the render object hierarchy
	public override GameObject GetRoot()
	{
		if(arrowType == ARROWTYPE_DENTINE)
		{
		    return theTooth.dentineObject.gameObject;
		}
		
		return theTooth.enamelObject.gameObject;
	}
	
	// Load a material
	public override Material LoadMaterial(string texName)
	{
		// The name passed in is ignored; arrows always use the dentine material.
		return Resources.Load("Materials/Mat_Dentine") as Material;
	}
	
	// Start rendering this object
	public override void StartRendering()
	{
		base.StartRendering();
		
		if(gameObject != null)
		{
			// Replaces the unit scale set by the base class, relative to the tooth part.
			gameObject.transform.localScale = new Vector3(scale, scale, scale);
		}
	}
	
	// Get the texture name for this object (override)
	protected override string TextureName()
	{
		return "Textures/Dentine_Diffuse";
	}
	
	// Update
	public override void Update()
	{
		base.Update();
	}
}
