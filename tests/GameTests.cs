/*
 * Runs the game through the example player under xUnit. Each test's constructor first empties the
 * shared scene, resets the explode level, sends console output and errors into one buffer and
 * calls Player.Start. The test then plays input lines through Player.Play and checks renderers, UI
 * roots, the camera and the printed lines. Parallel runs are turned off because the scene, the
 * game, the input and the console are static and shared by every test.
 */
using System;
using System.IO;
using System.Linq;
using Priralin;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the player does, in a scene of its own, and plays input through it
public class GameTests
{
	/// <summary>
	/// Takes both standard output and standard error, so printed URLs and logged errors can be
	/// checked in one string.
	/// </summary>
	private StringWriter output = new StringWriter();
	
	private MapOverlay map { get { return game.mainScreen.mapOverlay; } }
	
	public GameTests()
	{
		// Objects left from an earlier test would otherwise still be counted by Rendered and
		// FindObjectsOfType.
		GameObject.scene.Clear();
		// The level is static, so it would otherwise carry over from a slider test that raised it.
		game.explodeLevel = 0.0f;
		Console.SetOut(output);
		Console.SetError(output);
		Player.Start();
	}
	
	private static void Play(params string[] lines)
	{
		foreach(string line in lines)
		{
			Player.Play(line);
		}
	}
	
	/// <summary>
	/// Each tap follows ten untouched frames, which keeps it clear of the lockout that taps after
	/// five frames meet. The tap at (400, 100) from the top left reaches the UI as (0.83, 0.21)
	/// screen widths, on a 480 by 800 screen.
	/// </summary>
	private static void CloseHelp()
	{
		for(int i = 0; i < HelpMenu.NUM_AREAS; i++)
		{
			Play("wait 10", "tap 400 100");
		}
	}
	
	private static MeshRenderer[] Rendered()
	{
		// The scene is walked in list order, so renderers come back in the order their objects
		// were added.
		return UnityEngine.Object.FindObjectsOfType(typeof(MeshRenderer)).Cast<MeshRenderer>().ToArray();
	}
	
	private static string Shown(RenderObject_Tooth part)
	{
		return part.gameObject.name + " " + part.gameObject.transform.renderer.material.name;
	}
	
	private static string[] Roots()
	{
		return Player.theGame.ui.roots.Select(r => r.name).ToArray();
	}
	
	[Fact]
	public void StartRendersEveryToothPartUnderItsJawRootWithTheHelpUp()
	{
		Play("wait 1");
		
		// Thirty-two teeth with two parts each give 64 renderers. Only the eight upper left teeth,
		// maps 0 to 7, pass ToothInTrial, so 64 - 16 = 48 parts are expected with the invalid
		// material.
		Assert.Equal(64, Rendered().Length);
		Assert.Equal(48, Rendered().Count(r => r.material.name == "Mat_Invalid"));
		// Each quarter of the jaw holds eight teeth, so each root has 16 parts.
		Assert.Equal(new[] { "UpperLeftTeeth", "LowerLeftTeeth", "UpperRightTeeth", "LowerRightTeeth" },
			Rendered().GroupBy(r => r.transform.parent.gameObject.name).Where(g => g.Count() == 16).Select(g => g.Key));
		Assert.Contains("helpRoot_0", Roots());
	}
	
	[Fact]
	public void NextGoesThroughEveryStageWithTheUpsellThenClosesAndTheMapButtonWorks()
	{
		Play("wait 10", "tap 400 100");
		Assert.Contains("helpRoot_1", Roots());
		// The stage after the first is expected to carry the upgrade button in this free build.
		Assert.NotNull(Player.theGame.ui.FindControl<UIControl_Button>("upgradeButton"));
		
		CloseHelp();
		Assert.DoesNotContain(Roots(), r => r.StartsWith("helpRoot"));
		
		// With the help closed, MainScreen updates the HUD, and this tap lands on mapButton.
		Play("tap 70 100");
		Assert.NotNull(map.mapRoot);
	}
	
	[Fact]
	public void HelpButtonsOpenTheirPagesButNotWithinTheLockout()
	{
		// Within the first frames neither tap prints a URL or moves the page, so the output stays
		// empty.
		Play("wait 5", "tap 70 100", "tap 400 100");
		Assert.Equal("", output.ToString());
		Assert.Contains("helpRoot_0", Roots());
		
		Play("wait 10", "tap 70 100", "wait 10", "tap 400 100", "wait 10", "tap 70 100");
		// The stub's OpenURL only prints the address, so the pages opened are read back from the
		// output.
		Assert.Equal(new[] { "OpenURL http://www.toothviewer.example", "OpenURL market://details?id=APP_PACKAGE_ID" },
			output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
	}
	
	[Fact]
	public void TappingAToothFramesItInHighDetailWithItsArrowsAndDropsTheOthers()
	{
		CloseHelp();
		// The tap at (258, 63) on the open map picks tooth 0. Forty frames give the other teeth
		// time to fall and be destroyed.
		Play("tap 70 100", "wait 30", "tap 258 63", "wait 40");
		
		Assert.Null(map.mapRoot);
		Assert.Equal(new[] { "Models/Upper1_Enamel_High Mat_EnamelHigh", "Models/Upper1_Dentine_High Mat_DentineHigh", "Models/Arrow Mat_Dentine", "Models/Arrow Mat_Dentine" },
			Rendered().Select(r => r.gameObject.name + " " + r.material.name));
		// The two arrows come after the tooth's parts in scene order and hang under its enamel and
		// dentine objects.
		Assert.Equal(new[] { Player.theGame.teeth[0].enamelObject.gameObject, Player.theGame.teeth[0].dentineObject.gameObject },
			Rendered().Skip(2).Select(r => r.transform.parent.gameObject));
		Assert.Equal(new Vector3(map.toothMapPositions[0].x, 1.5f, map.toothMapPositions[0].y), GameCamera.The().transform.position);
	}
	
	[Fact]
	public void OpeningTheMapBringsEveryToothBackAndAllButtonFramesThemAll()
	{
		CloseHelp();
		Play("tap 70 100", "wait 30", "tap 258 63", "wait 40", "tap 70 100", "tap 258 63", "wait 30");
		
		Assert.NotNull(map.mapRoot);
		// Sixty-four renderers named _Mid means every part came back, tooth 0 included, and left
		// high detail.
		Assert.Equal(64, Rendered().Count(r => r.gameObject.name.EndsWith("_Mid")));
		Assert.Equal(64, Rendered().Length);
		Assert.Equal(new Vector3(0, 6, 0), GameCamera.The().transform.position);
		
		// The tap at (40, 20) picks the all group: SelectGroup's default case keeps every tooth,
		// looks from 4.4 and the map closes.
		Play("tap 40 20");
		Assert.Null(map.mapRoot);
		Assert.Equal(new Vector3(0, 4.4f, 0), GameCamera.The().transform.position);
	}
	
	[Theory]
	[InlineData(240, 400, "11111111111111111111111111111111", 4.4f, -0.0066f)]	// centre: all
	[InlineData(300, 408, "00000000111000000000000011100000", 4.4f, -0.8405f)]	// inner ring: front bottom
	[InlineData(140, 380, "00011111000111110000000000000000", 4.4f, 0.0f)]	// outer ring: back left
	[InlineData(240, 611, "11111111000000001111111100000000", 4.4f, 0.5601f)]	// outer ring: top
	[InlineData(320, 400, "11111111111111111111111111111111", 6.0f, 0.0f)]	// gap between the rings: nothing
	public void RingTapsSelectTheirGroupAndCloseTheMap(int x, int y, string kept, float zoom, float pointZ)
	{
		CloseHelp();
		Play("tap 70 100", "wait 30", "tap " + x + " " + y, "wait 30");
		
		// Each character is one tooth by map index, 1 while its enamel object still exists. For
		// front bottom, n % 8 < 3 with n % 16 >= 8 keeps 8-10 and 24-26.
		Assert.Equal(kept, string.Concat(Player.theGame.teeth.Select(t => (t.enamelObject.gameObject != null) ? '1' : '0')));
		// SelectGroup passes 4.4 to LookAtPoint. A tap in the gap selects nothing and leaves the
		// open map's view at 6.
		Assert.Equal(zoom, GameCamera.The().transform.position.y, 3);
		Assert.Equal(pointZ, GameCamera.The().point.z, 3);
		Assert.Equal(zoom == 6.0f, map.mapRoot != null);
	}
	
	[Fact]
	public void HoldingTheSliderLiftsTheEnamelOffTheDentine()
	{
		CloseHelp();
		// Tooth sets explodeEffect on the enamel only, and the dentine is expected to stay at
		// height 0.
		Play("hold 240 25 20");
		
		Assert.All(Player.theGame.teeth, t =>
		{
			Assert.Equal(7.5f, t.enamelObject.gameObject.transform.position.y, 3);
			Assert.Equal(0.0f, t.dentineObject.gameObject.transform.position.y, 3);
		});
	}
	
	[Fact]
	public void SliderMovesAtMostOnePointFiveASecondClampsItsBordersAndIgnoresPressesOffTheBar()
	{
		CloseHelp();
		Slider slider = game.mainScreen.explodeSlider;
		
		// Three frames of 1/30 s at 1.5 a second give 3 × 1/30 × 1.5 = 0.15.
		Play("hold 460 25 3");
		Assert.Equal(0.15f, slider.lastPerc, 3);
		
		// Thirty frames would allow 1.5, more than the whole range, so the value stops at 1.0.
		Play("hold 460 25 30");
		Assert.Equal(1.0f, slider.lastPerc);
		
		Play("hold 10 25 30");
		Assert.Equal(0.0f, slider.lastPerc);
		
		// A press at y 300 is far below the bar near y 25, so the value is unchanged.
		Play("hold 400 300 30");
		Assert.Equal(0.0f, slider.lastPerc);
	}
	
	[Fact]
	public void OnlyTrialTeethGetTheirOwnHighAndTransparentMaterials()
	{
		Play("wait 1");
		RenderObject_Tooth trial = Player.theGame.teeth[0].enamelObject;
		RenderObject_Tooth locked = Player.theGame.teeth[8].enamelObject;
		
		trial.ChangeLOD(RenderObject_Tooth.LOD_HIGH);
		// Tooth 8 is a lower tooth, outside the trial, so it is expected to keep its mid mesh and
		// invalid material through both calls.
		locked.ChangeLOD(RenderObject_Tooth.LOD_HIGH);
		Assert.Equal("Models/Upper1_Enamel_High Mat_EnamelHigh", Shown(trial));
		Assert.Equal("Models/Lower1_Enamel_Mid Mat_Invalid", Shown(locked));
		
		trial.SetSolid(false);
		locked.SetSolid(false);
		Assert.Equal("Models/Upper1_Enamel_High Mat_EnamelTrans", Shown(trial));
		Assert.Equal("Models/Lower1_Enamel_Mid Mat_Invalid", Shown(locked));
	}
	
	[Fact]
	public void ADroppedToothFallsAlongTheCurveIsGoneThenRisesBackAlongIt()
	{
		Play("wait 1");
		Tooth tooth = Player.theGame.teeth[0];
		
		tooth.Drop(true);
		// Twelve frames are 0.4 s of falling. By 25 frames the part is destroyed, so its
		// gameObject reads null.
		Play("wait 12");
		Assert.Equal(-125.0f, tooth.dentineObject.gameObject.transform.position.y, 1);
		
		Play("wait 13");
		Assert.Null(tooth.dentineObject.gameObject);
		
		tooth.Drop(false);
		// Coming back retraces the fall, reaching height 0 after 24 frames in all.
		Play("wait 6");
		Assert.Equal(-281.25f, tooth.dentineObject.gameObject.transform.position.y, 1);
		
		Play("wait 18");
		Assert.Equal(0.0f, tooth.dentineObject.gameObject.transform.position.y, 3);
	}
	
	[Fact]
	public void AnEmptyModelNameIsLogged()
	{
		// The stub's LogError writes to standard error, which the constructor sent into the output
		// buffer.
		new RenderObject_LoadedMesh("");
		
		Assert.Contains("RenderObject_LoadedMesh: meshName is null", output.ToString());
	}
}
