/*
 * Drives a horizontal slider drawn as a background bar sprite and a thumb sprite, in normalised
 * screen space with a top-left origin. Each Update reads the press position as a 0 to 1 fraction
 * within the bar's borders, or uses a pending forcePos instead. The thumb moves toward that value
 * no faster than maxSpeed per second, and each new value is reported through the virtual
 * PercChanged. The static sliderHit flag records whether the most recently updated slider saw a
 * press inside it.
 */
using UnityEngine;

// This class represents the explosion slider control
public class Slider
{
    public float width = 1.0f;
	public float height = 0.0625f;
	public float border = 0.125f;
	
	public Vector2 position = Vector2.zero;
	
	public float maxSpeed = 1.5f;	// Units per second
	
	public float lastPerc = 0.0f;
	
	public static bool sliderHit = false;

	/// <summary>
	/// A value of 0 or more makes UpdateMotion head for this fraction instead of the press; it
	/// resets to -1 once reached or when no move is needed.
	/// </summary>
	public float forcePos = -1.0f;
	
    private UISpriteHelper sliderBackground = new UISpriteHelper();
    private UISpriteHelper sliderTop = new UISpriteHelper();
	
	// Constructor
	public Slider()
	{
	}
	
	// Add controls
	public void AddControls()
	{
	    sliderBackground.AddSpriteCustom("Graphics/UI/UI_ExplodeScrollBar", -10);
	    sliderBackground.width = (100.0f * width) + "%sw";
	    sliderBackground.height = (100.0f * height) + "%sw";
	    sliderBackground.position = position;
	    
	    sliderTop.AddSpriteCustom("Graphics/UI/UI_ExplodeScrollslider", -20);
	    // The thumb is half as wide as the bar is tall, with both sizes given as percentages of
	    // screen width.
	    sliderTop.width = (50.0f * height) + "%sw";
	    sliderTop.height = (100.0f * height) + "%sw";
	    sliderTop.position = position;
	    
	    SetPositionFromPerc(lastPerc);
	}

	// Remove the controls
	public void RemoveControls()
	{
	    sliderBackground.RemoveSprite();
	    sliderTop.RemoveSprite();
	}
	
	// Test for pressing, if so return the position of the pressing along the slider, otherwise return -1
	public virtual float CheckPressPosition()
	{
	    float pos = -1.0f;
		
		if(Input.GetMouseButton(0) || (Input.touchCount > 0))
		{
           	Vector2 v = game.GetMouseOrTouchPositionNormalised();	// Top left origin

		    v -= position;
		    // Only presses inside the bar rectangle count; anything else returns -1.
		    if((v.x > 0) && (v.x < width) && (v.y > 0) && (v.y < height))
		    {
		        pos = v.x / width;

                // Clamps to the inner span and rescales. With border 0.125, a press halfway along
                // gives (0.5 - 0.125) / 0.75 = 0.5, and presses in the outer 12.5% at either end
                // map to 0 or 1.
                if(pos > (1.0f - border))
                {
                    pos = 1.0f - border;
                }
                
                pos -= border;
                
                if(pos < 0.0f)
                {
                    pos = 0.0f;
                }
                
                pos /= (1 - 2 * border);
		    }
		}
	    
	    return pos;
	}
	
	// Called when the slider percentage is changed
	public virtual void PercChanged(float perc)
	{
	}
	
	// Set the position from a normalised percentage from 0.0 to 1.0
	public void SetPositionFromPerc(float perc)
	{
	    float borderSize = border * width;
	    
	    // Places the thumb within the borders and shifts it left by half its width (0.5 × height),
	    // centring it on the value.
	    sliderTop.position = position + new Vector2(borderSize + perc * (width - 2 * borderSize) - (0.25f * height), 0);
	    
	    PercChanged(perc);
	    
	    lastPerc = perc;
	}
	
	public void UpdateMotion(float elapsed)
	{
	    float newPerc = CheckPressPosition();
	    
	    if(forcePos >= 0.0f)
	    {
	        newPerc = forcePos;
	    }
	    
	    sliderHit = false;
		
		if((newPerc >= 0) && (newPerc != lastPerc))
		{
		    // Limits each step, so at 1.5 per second and 0.02 s elapsed the thumb moves at most
		    // 0.03 toward the target.
		    float maxMove = elapsed * maxSpeed;
		    
		    float delta = newPerc - lastPerc;
		    
		    float useVal = newPerc;
		    
		    if(delta > maxMove)
		    {
		        useVal = lastPerc + maxMove;
		    } else
		    if(delta < -maxMove)
		    {
		        useVal = lastPerc - maxMove;
		    } else
		    {
		        if(forcePos >= 0.0f)
		        {
		            forcePos = -1.0f;
	            }
		    }
		        
		    SetPositionFromPerc(useVal);
		} else
		{
		    if(forcePos >= 0.0f)
            {
                forcePos = -1.0f;
            }
		}
		
		if(newPerc >= 0)
		{
		        	// Set whenever the press lies inside the bar, even if the value did not change
		        	// this frame.
		        	sliderHit = true;
		}
	}
	
	// Update
	public virtual void Update(float elapsed)
	{
	    UpdateMotion(elapsed);

        if(sliderTop.spriteDraw == null)
        {
            return;
        }
        
	    sliderBackground.position.y = position.y;
	    sliderTop.position.y = position.y;
	    
	    sliderBackground.UpdateSprite(elapsed);
	    sliderTop.UpdateSprite(elapsed);
	}
}
