using UnityEngine;
using Priralin;

// This class is the game's script that the engine starts: it holds the UI, the teeth and the main screen
public class game : MonoBehaviour
{
	public static game The = null;
	public static MainScreen mainScreen = null;
	public static float explodeLevel = 0.0f;
	
	// This is the free build
	public const bool FREE_VERSION = true;
	
	public UISystem ui;
	public Tooth[] teeth = new Tooth[32];
	
	// Start
	public void Start()
	{
		The = this;
		ui = new UISystem();
		
		for(int n = 0; n < teeth.Length; n++)
		{
			teeth[n] = new Tooth(n);
		}
		
		mainScreen = new MainScreen();
	}
	
	// Update
	public void Update()
	{
		mainScreen.Update(Time.deltaTime);
		
		foreach(Tooth tooth in teeth)
		{
			tooth.Update();
		}
	}
	
	// The free build's trial is the upper left teeth
	public static bool ToothInTrial(Tooth tooth)
	{
		return tooth.upper && !tooth.right;
	}
	
	// The first touch, else the mouse, in pixels from the bottom left
	public static Vector2 GetMouseOrTouchPosition()
	{
		if(Input.touchCount > 0)
		{
			return Input.GetTouch(0).position;
		}
		
		return new Vector2(Input.mousePosition.x, Input.mousePosition.y);
	}
	
	// The same from the top left, in screen widths
	public static Vector2 GetMouseOrTouchPositionNormalised()
	{
		Vector2 v = GetMouseOrTouchPosition();
		
		v.y = Screen.height - v.y;
		
		return v / Screen.width;
	}
	
	// The tooth's place on the map
	public static Vector3 GetCentrePointFromTooth(int n)
	{
		Vector2 p = mainScreen.mapOverlay.toothMapPositions[n];
		
		return new Vector3(p.x, 0, p.y);
	}
	
	// Every other tooth drops away; this one comes back in high detail with its parts named
	public void DropOtherTeeth(int n)
	{
		for(int i = 0; i < teeth.Length; i++)
		{
			teeth[i].Drop(i != n);
		}
		
		teeth[n].ChangeLOD(RenderObject_Tooth.LOD_HIGH);
		
		mainScreen.theHUD.ShowTree(teeth[n]);
	}
	
	// Every tooth comes back
	public void UnDropTeeth()
	{
		foreach(Tooth tooth in teeth)
		{
			tooth.Drop(false);
			tooth.ChangeLOD(RenderObject_Tooth.LOD_MID);
		}
	}
	
	// The teeth outside the group drop away and the camera frames the rest
	public void SelectGroup(int group)
	{
		Vector3 centre = Vector3.zero;
		int count = 0;
		
		for(int n = 0; n < teeth.Length; n++)
		{
			Tooth tooth = teeth[n];
			bool front = (n % 8) < 3;
			bool inGroup;
			
			switch(group)
			{
				case 2: case 6: inGroup = front && !tooth.upper; break;	// front bottom
				case 3: case 7: inGroup = !front && tooth.right; break;	// back right
				case 4: case 8: inGroup = front && tooth.upper; break;	// front top
				case 5: case 9: inGroup = !front && !tooth.right; break;	// back left
				case 10: inGroup = tooth.upper; break;	// top
				case 11: inGroup = !tooth.upper; break;	// bottom
				default: inGroup = true; break;	// all
			}
			
			tooth.Drop(!inGroup);
			
			if(inGroup)
			{
				tooth.ChangeLOD(RenderObject_Tooth.LOD_MID);
				centre += GetCentrePointFromTooth(n);
				count++;
			}
		}
		
		mainScreen.mapOverlay.LookAtPoint(centre / count, 4.4f);
	}
}
