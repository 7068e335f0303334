/*
 * Renders one part of a tooth from a mesh resource named from the base mesh, the part name and a
 * Low, Mid or High suffix. The object sits under one of four lazily created quadrant roots, chosen
 * from the Tooth's upper and right flags; the two right-hand roots have z scale -1. ChangeLOD and
 * SetSolid change the mesh name or material choice and, if the object is live, stop and restart
 * rendering so the new resource loads. Update animates a drop offset that grows with the square of
 * the elapsed fraction, stops rendering when a drop completes and restarts it once dropAway is
 * cleared.
 */
using UnityEngine;

// This class represents a tooth object with a render graphics
public class RenderObject_Tooth : RenderObject_LoadedMesh
{
	public const int LOD_LOW = 0;
	public const int LOD_MID = 1;
	public const int LOD_HIGH = 2;
	
	private Tooth theTooth;
	
	private static GameObject _upperLeftToothRoot = null;
	private static GameObject _upperRightToothRoot = null;
	private static GameObject _lowerLeftToothRoot = null;
	private static GameObject _lowerRightToothRoot = null;
	
	/// <summary>
	/// Per-part multiplier on the explode offset in Update, combined with game.explodeLevel and a
	/// factor of 15.
	/// </summary>
	public float explodeEffect;
	
	public bool dropAway = false;
	public float dropTimer = 0.0f;
	public float totalDropTime = 0.8f;
	public float dropDist = 500.0f;

    public string baseMeshName;
    public string partName;
    private bool solid = true;
    /// <summary>
    /// Starts at Mid to match the _Mid mesh name the constructor passes to the base class.
    /// </summary>
    public int currentLOD = LOD_MID;
    
	// Construction
	public RenderObject_Tooth(string meshName, string partn, Tooth tooth) : base(meshName + "_" + partn + "_Mid")
	{
		theTooth = tooth;
        
        partName = partn;
        baseMeshName = meshName;
	}
	
    public static GameObject upperLeftToothRoot
    {
        get
        {
            if(_upperLeftToothRoot == null)
            {
                _upperLeftToothRoot = new GameObject("UpperLeftTeeth");
                
                _upperLeftToothRoot.transform.localScale = new Vector3(1, 1, 1);
                _upperLeftToothRoot.transform.localPosition = new Vector3(0, 0, 0);
                _upperLeftToothRoot.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            
            return _upperLeftToothRoot;
        }
    }
    
    public static GameObject upperRightToothRoot
    {
        get
        {
            if(_upperRightToothRoot == null)
            {
                _upperRightToothRoot = new GameObject("UpperRightTeeth");
                
                // A negative z scale mirrors along z every part parented under this root, relative
                // to the left-hand roots.
                _upperRightToothRoot.transform.localScale = new Vector3(1, 1, -1);
                _upperRightToothRoot.transform.localPosition = new Vector3(0, 0, 0);
                _upperRightToothRoot.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            
            return _upperRightToothRoot;
        }
    }

    public static GameObject lowerLeftToothRoot
    {
        get
        {
            if(_lowerLeftToothRoot == null)
            {
                _lowerLeftToothRoot = new GameObject("LowerLeftTeeth");
                
                _lowerLeftToothRoot.transform.localScale = new Vector3(1, 1, 1);
                _lowerLeftToothRoot.transform.localPosition = new Vector3(0, 0, 0);
                _lowerLeftToothRoot.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            
            return _lowerLeftToothRoot;
        }
    }
    
    public static GameObject lowerRightToothRoot
    {
        get
        {
            if(_lowerRightToothRoot == null)
            {
                _lowerRightToothRoot = new GameObject("LowerRightTeeth");
                
                _lowerRightToothRoot.transform.localScale = new Vector3(1, 1, -1);
                _lowerRightToothRoot.transform.localPosition = new Vector3(0, 0, 0);
                _lowerRightToothRoot.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            
            return _lowerRightToothRoot;
        }
    }
    
	// Get the root of the render object hierarchy
	public override GameObject GetRoot()
	{
		if(theTooth.upper)
		{
			if(theTooth.right)
			{
			    return upperRightToothRoot;
			} else
			{
			    return upperLeftToothRoot;
			}
		} else
		{
			if(theTooth.right)
			{
			    return lowerRightToothRoot;
			} else
			{
			    return lowerLeftToothRoot;
			}
		}
	}
	
	// Change the LOD
	public void ChangeLOD(int lod)
	{
	    if(lod != currentLOD)
	    {
	        bool restart = false;
	        
	        // Only a live object is restarted; an object that is not rendering just takes the new
	        // mesh name at its next StartRendering.
	        if(gameObject != null)
	        {
	            StopRendering();
	            restart = true;
	        }
	        
	        currentLOD = lod;
	        
	        // Any value other than the three constants leaves meshName unchanged while currentLOD
	        // still takes the new value.
	        switch(currentLOD)
	        {
	            case LOD_LOW:
	                meshName = baseMeshName + "_" + partName + "_Low";
	                break;
	            case LOD_MID:
	                meshName = baseMeshName + "_" + partName + "_Mid";
	                break;
	            // High-detail meshes are used only for teeth that game.ToothInTrial accepts; other
	            // teeth fall back to the Mid mesh while currentLOD still reads High.
	            case LOD_HIGH:

			        if(game.ToothInTrial(theTooth))
			        {
	                    meshName = baseMeshName + "_" + partName + "_High";
	                } else
	                {
	                    meshName = baseMeshName + "_" + partName + "_Mid";
	                }
	                break;
	        }
	        
	        if(restart)
	        {
	            StartRendering();
	        }
	    }
	}
	
	//Change the solid or transparent state
	public void SetSolid(bool s)
	{
	    if(s != solid)
	    {
	        bool restart = false;
	        
	        if(gameObject != null)
	        {
	            StopRendering();
	            restart = true;
	        }
	        
	        solid = s;
	        
	        if(restart)
	        {
	            StartRendering();
	        }
	    }
	}

	// Load a material
	public override Material LoadMaterial(string texName)
	{
	    // texName is ignored. The material is Mat_ plus the part name, with Trans added when not
	    // solid (this takes precedence over High) or High added when solid at LOD_HIGH. Any tooth
	    // that ToothInTrial rejects gets Mat_Invalid instead. For example, part X, solid, at High
	    // gives Materials/Mat_XHigh.
	    string matName = "Materials/Mat_" + partName;
		
		if(!solid)
		{
		    matName += "Trans";
		} else
		if(currentLOD == LOD_HIGH)
		{
		    matName += "High";
		}
		
		if(!game.ToothInTrial(theTooth))
		{
		    matName = "Materials/Mat_Invalid";
		}
		
		return Resources.Load(matName) as Material;
	}
	
	// Get the texture name for this object (override)
	protected override string TextureName()
	{
		return "Textures/" + partName + "_Diffuse";
	}
	
	// Update
	public override void Update()
	{
	    float explodeDist = 0.0f;
	    
	    // Drop away logic
	    if(dropAway)
	    {
	        dropTimer += Time.deltaTime;
	        
	        // Clamping keeps frac at 1, so a finished drop holds the full dropDist offset while
	        // rendering is stopped.
	        if(dropTimer > totalDropTime)
	        {
	            dropTimer = totalDropTime;
	            
		        if(gameObject != null)
		        {
					StopRendering();
				}
	        }
	        
	        float frac = dropTimer / totalDropTime;
	        // Squaring eases the motion; with a 0.8 s total, 0.4 s elapsed gives frac 0.25 and an
	        // offset of 125 out of 500.
	        frac *= frac;
	        explodeDist = dropDist * frac;
	    } else
	    {
	        // Once dropAway is cleared the timer runs back down, retracing the same curve to zero
	        // offset.
	        if(dropTimer > 0.0f)
	        {
	            dropTimer -= Time.deltaTime;
	            
	            if(dropTimer < 0.0f)
	            {
	                dropTimer = 0.0f;
	            }
	            
	            float frac = dropTimer / totalDropTime;
	            frac *= frac;
	            explodeDist = dropDist * frac;
	        }
	    }
	
	    // Re-creates an object that was stopped at the end of a drop as soon as dropAway is
	    // cleared, so it can animate back in.
	    if((!dropAway) && (gameObject == null))
	    {
	        StartRendering();
	    }
	
		if(gameObject != null)
		{
			Vector3 v = new Vector3(0, 1, 0);
            
		    // Converts world up into the parent's local space, so the offset follows world up
		    // whatever the quadrant root's scale or mirroring.
		    Vector3 delta = gameObject.transform.parent.transform.worldToLocalMatrix.MultiplyVector(v);
		    
		    // The explode term pushes along this vector and the drop term pulls back. For example,
		    // explodeEffect 1, explodeLevel 0.5 and a full drop give 7.5 - 500 = -492.5.
		    delta *= (15.0f * explodeEffect * game.explodeLevel - explodeDist);
		
			gameObject.transform.localPosition = delta;
		}

		base.Update();
	}
}
