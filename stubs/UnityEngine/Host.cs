// Engine stand-in, not Unity: input, screen, time, log and the phone's browser. Their statics are
// set by the host (the example player, or a test), which plays the Unity player's part.
using System;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position;
	}
	
	public static class Input
	{
		public static Vector3 mousePosition = Vector3.zero;	// Pixels from the bottom left
		public static Touch[] touches = new Touch[0];
		
		private static bool held = false;
		private static bool down = false;
		
		public static int touchCount { get { return touches.Length; } }
		
		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
		
		public static bool GetMouseButton(int button)
		{
			return (button == 0) && held;
		}
		
		public static bool GetMouseButtonDown(int button)
		{
			return (button == 0) && down;
		}
		
		// Set the mouse for the next frame: pressed or not, at pixels from the bottom left
		public static void SetMouse(bool pressed, float x, float y)
		{
			down = pressed && !held;
			held = pressed;
			mousePosition = new Vector3(x, y, 0);
		}
	}
	
	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}
	
	public static class Time
	{
		public static float deltaTime = 0.0f;
	}
	
	public static class Debug
	{
		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
	
	public static class Application
	{
		// The browser and market are not here: the address is only printed, and nothing comes back
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}
}
