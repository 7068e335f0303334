/*
 * Steps through a series of help pages, each a UI control tree created under the name "helpRoot_"
 * plus the current stage and added to game.The.ui. Update waits out a short press delay, then
 * polls the upgrade, more and next buttons. Next tears down the current page and builds the
 * following one until the stage reaches NUM_AREAS, when it asks the main screen to close help.
 */
using UnityEngine;
using Priralin;

// This class represents the help menu demo
public class HelpMenu
{
	public UIControl helpRoot;
	public UIControl_Button moreButton;
	public UIControl_Button nextButton;
	public UIControl_Button upgradeButton;
    
    public int stage = 0;
	public float pressTimer = 0.0f;
    
    public const int NUM_AREAS = 4;
	
	// Construction
	public HelpMenu()
	{
	    AddControls();
	}
	
	public void AddControls()
	{
        helpRoot = UISystem.CreateControl<UIControl>("helpRoot_" + stage);
	    
	    game.The.ui.Add(helpRoot);
	    
	    nextButton = game.The.ui.FindControl<UIControl_Button>("nextButton");
	    upgradeButton = game.The.ui.FindControl<UIControl_Button>("upgradeButton");
	    moreButton = game.The.ui.FindControl<UIControl_Button>("moreButton");
		
		// Update counts this down and skips button polling while it is positive, so each newly
		// built page ignores presses for its first 0.3 seconds.
		pressTimer = 0.3f;
	}
	
	public void RemoveControls()
	{
	    if(helpRoot != null)
	    {
	        game.The.ui.Remove(helpRoot);
	        helpRoot = null;
	        nextButton = null;
	    }
	}
	
	public void Upsell()
	{
		// Launch the upgrade screen on the market
		Application.OpenURL("market://details?id=APP_PACKAGE_ID");
	}
	
	// Update
	public void Update(float elapsed)
	{
	    if(pressTimer > 0.0f)
	    {
	        pressTimer -= elapsed;
	        return;
	    }
	    
	    if((upgradeButton != null) && (upgradeButton.IsPressedOnce()))
	    {
	    	Upsell();
	    } else
	    if((moreButton != null) && (moreButton.IsPressedOnce()))
	    {
	    	Application.OpenURL("http://www.toothviewer.example");
	    } else
	    if((nextButton != null) && (nextButton.IsPressedOnce()))
	    {
	        stage++;
	        
	        // Outside the free version stage 1 is skipped, so one Next press from stage 0 goes
	        // straight to stage 2.
	        if((!game.FREE_VERSION) && (stage == 1))
	        {
	        	stage++;
	        }
	        
	        RemoveControls();
	        
	        // With NUM_AREAS at 4 the pages are stages 0 to 3, and the press that reaches stage 4
	        // closes help instead of building a page.
	        if(stage >= NUM_AREAS)
	        {
	            game.mainScreen.CloseHelp();
	        }
	        else
	        {
	            AddControls();
	        }
	    }
	}
}
