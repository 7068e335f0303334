using UnityEngine;

// This class represents the camera, which looks at a point from a distance
public class GameCamera : MonoBehaviour
{
	private static GameCamera theCamera = null;
	
	public Vector3 point = Vector3.zero;
	
	// The camera, made on first use
	public static GameCamera The()
	{
		if(theCamera == null)
		{
			theCamera = new GameObject("Main Camera").AddComponent<GameCamera>();
		}
		
		return theCamera;
	}
	
	// Set the point to look at
	public void ForceRotatePoint(Vector3 p)
	{
		point = p;
	}
	
	// Look at the point along a direction from a distance
	public void ForceView(Vector3 direction, float zoom)
	{
		transform.position = point - direction * zoom;
	}
}
