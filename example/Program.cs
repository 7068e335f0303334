// Plays the Unity player's part, no more: starts the game's script, runs frames of input read
// from standard input, then prints what the screen shows. Input lines, X and Y in pixels from the
// top left: "tap X Y" (pressed one frame, released the next), "hold X Y N" (pressed N frames,
// then released), "wait N" (N frames untouched).
using System;
using System.Linq;
using Priralin;
using UnityEngine;

public static class Player
{
	public static game theGame;
	
	// Start the game's script on a new object, as the engine does
	public static void Start()
	{
		Time.deltaTime = 1.0f / 30;
		theGame = new GameObject("Game").AddComponent<game>();
		theGame.Start();
	}
	
	// Play one line of input
	public static void Play(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int[] n = Array.ConvertAll(w.Skip(1).ToArray(), int.Parse);
		
		switch(w.FirstOrDefault())
		{
			case "tap": Frames(1, true, n[0], n[1]); Frames(1, false, n[0], n[1]); break;
			case "hold": Frames(n[2], true, n[0], n[1]); Frames(1, false, n[0], n[1]); break;
			case "wait": Frames(n[0], false, 0, 0); break;
			case null: break;
			default: Console.Error.WriteLine("Unknown input: " + line); break;
		}
	}
	
	// Run frames with the mouse pressed or not at pixels from the top left
	static void Frames(int count, bool pressed, int x, int y)
	{
		for(int i = 0; i < count; i++)
		{
			Input.SetMouse(pressed, x, Screen.height - y);
			theGame.Update();
		}
	}
	
	// Print the UI roots with their buttons, the camera and each rendered object
	public static void Print()
	{
		foreach(UIControl root in theGame.ui.roots)
		{
			Console.WriteLine("UI " + root.name + ":" + string.Concat(root.children.Select(c => " " + c.name)));
		}
		
		GameCamera cam = GameCamera.The();
		Console.WriteLine("Camera point " + cam.point + " position " + cam.transform.position);
		
		MeshRenderer[] rendered = UnityEngine.Object.FindObjectsOfType(typeof(MeshRenderer)).Cast<MeshRenderer>().ToArray();
		
		foreach(MeshRenderer mr in rendered)
		{
			Console.WriteLine(mr.gameObject.name + " under " + mr.transform.parent.gameObject.name + " " + mr.material?.name + " at " + mr.transform.position);
		}
		
		Console.WriteLine(rendered.Length + " rendered");
	}
	
	public static void Main()
	{
		Start();
		
		string line;
		
		while((line = Console.ReadLine()) != null)
		{
			Play(line);
		}
		
		Print();
	}
}
