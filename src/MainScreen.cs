using UnityEngine;

// This class represents the main screen: the HUD, the explode slider, the map and the help
public class MainScreen
{
	public HUD theHUD = new HUD();
	public Slider explodeSlider = new Slider();
	public MapOverlay mapOverlay = new MapOverlay();
	public HelpMenu helpMenu;
	
	// Construction
	public MainScreen()
	{
		theHUD.AddControls();
		
		explodeSlider.position = new Vector2(0, 0.02f);
		explodeSlider.AddControls();
		
		// The help opens at start
		helpMenu = new HelpMenu();
	}
	
	// Update: the open help alone, else the open map alone, else the HUD and the slider
	public void Update(float elapsed)
	{
		if(helpMenu != null)
		{
			helpMenu.Update(elapsed);
		} else
		if(mapOverlay.mapRoot != null)
		{
			mapOverlay.Update(elapsed);
		} else
		{
			if(theHUD.mapButton.IsPressedOnce())
			{
				mapOverlay.AddControls();
			}
			
			explodeSlider.Update(elapsed);
			
			game.explodeLevel = explodeSlider.lastPerc;
		}
	}
	
	// Close the help
	public void CloseHelp()
	{
		helpMenu = null;
	}
	
	// Close the map
	public void CloseMap()
	{
		mapOverlay.RemoveControls();
	}
}
