/*
 * Runs a clickable dentition map overlay. Presses are converted into a centred, height-normalised
 * space and tested first against concentric rings that select tooth groups, then against 32 stored
 * tooth marker positions. The camera is then turned to the chosen tooth or area. AddControls
 * builds the overlay only once, guarded by mapRoot, and resets dropped teeth and the camera.
 * Update does nothing while mapRoot is null, waits out pressTimer, then calls CheckButtonPresses
 * each frame. LookAtPoint closes the map through the main screen unless its close flag is false.
 */
using UnityEngine;
using Priralin;


// This class represents the map overlay that is being displayed
public class MapOverlay 
{
    public const float CHECK_RADIUS = 0.1f;
    
	public UIControl mapRoot;
	public UIControl_Button allButton;

    /// <summary>
    /// Tooth marker centres in the same space CheckButtonPresses produces: the origin is at the map
    /// centre and 512 source pixels span 1 unit.
    /// </summary>
    public Vector2[] toothMapPositions = new Vector2[32];
    
    public float pressTimer = -1.0f;    // To avoid hitting the "next" button straight away
    
	// Construction
	public MapOverlay()
	{
	    SetupMapPositions();
	}

    public void SetupMapPositions()
    {
        // Floor of picture has been determined to be at 943 pixels
        // Top of half of mouth outline is 66 pixels in

        toothMapPositions[0] = new Vector2(279, 943);
        toothMapPositions[1] = new Vector2(321, 931);
        toothMapPositions[2] = new Vector2(362, 899);
        toothMapPositions[3] = new Vector2(397, 860);
        toothMapPositions[4] = new Vector2(433, 811);
        toothMapPositions[5] = new Vector2(454, 737);
        toothMapPositions[6] = new Vector2(471, 648);
        toothMapPositions[7] = new Vector2(479, 561);

        // Entries 0 to 7 lie near the bottom of the 512-pixel source image and entries 8 to 15
        // near the top, all with x above 256, so they cover one half of the map.
        toothMapPositions[8] = new Vector2(291, 66);
        toothMapPositions[9] = new Vector2(348, 74);
        toothMapPositions[10] = new Vector2(396, 105);
        toothMapPositions[11] = new Vector2(425, 157);
        toothMapPositions[12] = new Vector2(450, 212);
        toothMapPositions[13] = new Vector2(464, 291);
        toothMapPositions[14] = new Vector2(471, 381);
        toothMapPositions[15] = new Vector2(480, 462);
        
        int i;
        
        // Entries 16 to 31 mirror entries 0 to 15 across x = 256, for example (279, 943) becomes
        // (233, 943).
        for(i=0; i< 16; i++)
        {
            toothMapPositions[16 + i] = toothMapPositions[i];
            toothMapPositions[16 + i].x = 512 - toothMapPositions[16 + i].x;
        }
        
        // Recentres and scales every entry, for example (279, 943) becomes ((279 - 256) / 512,
        // (943 - 512) / 512), about (0.045, 0.842).
        for(i=0; i< 32; i++)
        {
            toothMapPositions[i].y -= 512;
            toothMapPositions[i].x -= 256;
            
            toothMapPositions[i] /= 512;
        }
    }    
	
	public void AddControls()
	{
	    if(mapRoot != null)
	    {
	        return;
	    }
	    
        mapRoot = UISystem.CreateControl<UIControl>("mapOverlay");
        game.The.ui.Add(mapRoot);
	    allButton = game.The.ui.FindControl<UIControl_Button>("allButton");
	    
	    game.The.UnDropTeeth();
	    
	    game.mainScreen.theHUD.ClearTree();
	    
	    LookAtPoint(new Vector3(0, 0, 0), 6.0f, false);
	    
	    pressTimer = 0.7f;
	}
	
	public void RemoveControls()
	{
	    if(mapRoot != null)
	    {
	        game.The.ui.Remove(mapRoot);
	        mapRoot = null;
	        allButton = null;
	    }
	}

    public void LookAtPoint(Vector3 point, float zoom, bool close = true)
    {
    	GameCamera.The().ForceRotatePoint(point);
    	GameCamera.The().ForceView(new Vector3(0, -1, 0), zoom);
    	
    	if(close)
    	{
    	    game.mainScreen.CloseMap();
    	}
    }

    public int CheckMapHit(Vector2 pos)
    {
        int hit = -1;
        // Keeps the nearest marker closer than CHECK_RADIUS and returns -1 when none is within
        // 0.1; on an exact tie the lower index wins because the comparison is strict.
        float bestDist = 100000.0f;
        
        for(int c=0; c<32; c++)
        {
            Vector2 delta = pos - toothMapPositions[c];
            
            float dist = delta.magnitude;
            
            if((dist < CHECK_RADIUS) && (dist < bestDist))
            {
                bestDist = dist;
                hit = c;
            }
        }

        return hit;
    }

    public void HitOuterRing(Vector2 pos)
    {
        // The angle from (0, -1) is unsigned, 0 to 180 degrees. The first two branches take the
        // sectors within 30 degrees of either vertical, and the rest picks a quadrant from the
        // signs of x and y.
        Vector2 v = pos.normalized;
        
        float angle = Vector2.Angle(v, new Vector2(0, -1));

        if(angle < 30)
        {
            game.The.SelectGroup(10);   // top              
        } else
        if(angle > 150)
        {
            game.The.SelectGroup(11);   // bottom
        } else
        if(pos.x < 0)
        {
            if(pos.y < 0)
            {
                game.The.SelectGroup(7);    // back right
            } else
            {
                game.The.SelectGroup(9);    // back left
            }
        } else
        {
            if(pos.y < 0)
            {
                game.The.SelectGroup(6);    // front bottom
            } else
            {
                game.The.SelectGroup(8);    // front top
            }
        }
    }
    
    public void HitInnerRing(Vector2 pos)
    {
        // Picks one of four groups by quadrant; an x or y of exactly 0 counts as non-negative.
        if(pos.x < 0)
        {
            if(pos.y < 0)
            {
                game.The.SelectGroup(3);    // back right
            } else
            {
                game.The.SelectGroup(5);    // back left
            }
        } else
        {
            if(pos.y < 0)
            {
                game.The.SelectGroup(2);    // front bottom
            } else
            {
                game.The.SelectGroup(4);    // front top
            }
        }
    }

    public bool CheckCentralAreaPresses(Vector2 pos)
    {
        // Halving y makes the ring test elliptical, so distance 1 falls at x = 0.31 on the
        // horizontal axis and y = 0.62 on the vertical.
        pos.y *= 0.5f;
        
        pos /= 0.31f;
        
        float dist = pos.magnitude;

        // Bands by scaled distance: above 1 is a miss, 0.71 to 1 the outer ring, 0.59 to 0.71 a
        // gap, 0.34 to 0.59 the inner ring, 0.21 to 0.34 another gap, and 0.21 or less the centre.
        // Misses and gaps return false, so the caller goes on to test the tooth markers.
        if(dist > 1.0f)
        {
            return false;
        }

        if(dist > 0.71f)
        {
            // Outer ring of teeth
            HitOuterRing(pos);
            return true;
        } else
        if(dist > 0.59f)
        {
            return false;
        } else
        if(dist > 0.34f)
        {
            // Inner ring of teeth
            HitInnerRing(pos);
            return true;
        } else
        if(dist > 0.21f)
        {
            return false;
        } else
        {
            game.The.SelectGroup(1); // Select everything
        }
        
        return true;
    }

    public void CheckButtonPresses()
    {
        // GetMouseButtonDown is true only on the frame the button goes down, but any active touch
        // passes this test on every frame it is held.
        if((Input.GetMouseButtonDown(0)) || (Input.touchCount > 0))
        {
           	Vector2 pos = game.GetMouseOrTouchPosition();

            // Convert from -1 -> 1 system
            pos.y -= Screen.height * 0.5f;
            pos.x -= Screen.width * 0.5f;
            
            // Dividing both axes by half the height keeps the aspect ratio. On a 1920x1080 screen
            // a press at (1500, 300) becomes (540, -240) / 540, about (1.0, -0.44).
            pos /= (Screen.height * 0.5f);
            
            if(CheckCentralAreaPresses(pos))
            {
                return;
            }
                
            // Reached only when the ring test returned false, meaning the press lay in a gap or
            // outside the rings.
            int n = CheckMapHit(pos);

            if(n >= 0)
            {
                // Hit a tooth on the dentition map
                Vector3 v = game.GetCentrePointFromTooth(n);
                
                // Zoom 1.5 is closer than the 6.0 used in AddControls and the 4.4 used by the all
                // button; the default close flag shuts the map after the camera moves.
                LookAtPoint(v, 1.5f);
                
                game.The.DropOtherTeeth(n);
            }
        }

        if((allButton != null) && (allButton.IsPressedOnce()))
        {
            game.The.UnDropTeeth();
            
            LookAtPoint(new Vector3(0, 0, 0), 4.4f);
        }
        
        
    }
	
	// Update
	public void Update(float elapsed)
	{
	    if(mapRoot == null)
	    {
	        return;
	    }
	    
	    // Presses are ignored for 0.7 seconds after AddControls, counted down here.
	    if(pressTimer > 0.0f)
	    {
	        pressTimer -= elapsed;
	        return;
	    }
	    
	    CheckButtonPresses();
	}
}
