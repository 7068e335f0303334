using UnityEngine;
using Priralin;

// This class draws one sprite through the UI, sized in percentages of the screen width
public class UISpriteHelper
{
	public UIControl spriteDraw;
	
	public string width = "0%sw";
	public string height = "0%sw";
	
	public Vector2 position = Vector2.zero;
	
	// Add a sprite of a texture at a depth
	public void AddSpriteCustom(string texName, int depth)
	{
		spriteDraw = new UIControl();
		spriteDraw.name = texName;
		spriteDraw.depth = depth;
		
		game.The.ui.Add(spriteDraw);
	}
	
	// Give the sprite its position and size
	public void UpdateSprite(float elapsed)
	{
		spriteDraw.position = position;
		spriteDraw.size = new Vector2(ScreenWidths(width), ScreenWidths(height));
	}
	
	// Remove the sprite
	public void RemoveSprite()
	{
		game.The.ui.Remove(spriteDraw);
		spriteDraw = null;
	}
	
	// A size such as "6.25%sw" in screen widths
	private static float ScreenWidths(string size)
	{
		return float.Parse(size.Replace("%sw", "")) / 100.0f;
	}
}
