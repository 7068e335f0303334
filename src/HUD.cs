using Priralin;

// This class represents the heads-up display: the map button, and the tree of arrows that names
// the parts of the tooth in view
public class HUD
{
	public UIControl hudRoot;
	public UIControl_Button mapButton;
	
	public RenderObject_Arrow enamelArrow;
	public RenderObject_Arrow dentineArrow;
	
	// Add controls
	public void AddControls()
	{
		hudRoot = UISystem.CreateControl<UIControl>("hud");
		
		game.The.ui.Add(hudRoot);
		
		mapButton = game.The.ui.FindControl<UIControl_Button>("mapButton");
	}
	
	// Show the tree on a tooth
	public void ShowTree(Tooth tooth)
	{
		enamelArrow = new RenderObject_Arrow(tooth, RenderObject_Arrow.ARROWTYPE_ENAMEL);
		enamelArrow.StartRendering();
		
		dentineArrow = new RenderObject_Arrow(tooth, RenderObject_Arrow.ARROWTYPE_DENTINE);
		dentineArrow.StartRendering();
	}
	
	// Clear the tree
	public void ClearTree()
	{
		if(enamelArrow != null)
		{
			enamelArrow.StopRendering();
			dentineArrow.StopRendering();
		}
		
		enamelArrow = null;
		dentineArrow = null;
	}
}
