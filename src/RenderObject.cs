using UnityEngine;

// This class represents an object in the game world with physics and visual representation
public class RenderObject
{
	public GameObject gameObject;       // The underlying Unity system game object

	public Color color = Color.white;	// The overall color to use

    private static GameObject sRenderObjectRoot = null;     // Base object for this class

    public static GameObject renderObjectRoot
    {
        get
        {
            if(sRenderObjectRoot == null)
            {
                sRenderObjectRoot = new GameObject("RenderObjects");
                
                // Everything parented here is drawn a hundred times larger than its local units.
                sRenderObjectRoot.transform.localScale = new Vector3(100.0f, 100.0f, 100.0f);
            }
            
            return sRenderObjectRoot;
        }
    }
    
    // Update
	public virtual void Update()
	{
	}
	
	// Get the root of the render object hierarchy
	public virtual GameObject GetRoot()
	{
		return renderObjectRoot;
	}
	
	// Create a game object to instantiate (to override)
	public virtual GameObject CreateGameObject()
	{
		return new GameObject();
	}
	
	// Start rendering this object
	public virtual void StartRendering()
	{
		gameObject = CreateGameObject();
		
		if(gameObject != null)
		{
		    // Parent first, so the local scale, position and rotation set after it are relative to
		    // the root.
		    gameObject.transform.parent = GetRoot().transform;

            gameObject.transform.position = new Vector3(0, 0, 0);

	        gameObject.transform.localScale = new Vector3(1, 1, 1);

	        gameObject.transform.localPosition = new Vector3(0, 0, 0);
	        
	        // Every rendered object gets this -90 degree turn about x under its root.
	        gameObject.transform.localEulerAngles = new Vector3(-90, 0, 0);
	    }
	}
	
	// Stop rendering this object
	public virtual void StopRendering()
	{
		if(gameObject != null)
		{
			Object.Destroy(gameObject);
			// Destroy is deferred, so the reference is cleared now so null checks see it as gone
			// at once.
			gameObject = null;		// Destroy does not set to null, just defers
		}
	}
	
	public GameObject GetGameObject()
	{
	    return gameObject;
	}
}
