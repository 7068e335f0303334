// UI library replacement, not the real library, which can't be had: a small working one written
// from its callers. Controls are placed in fractions of the screen width from the top left; a
// layout Resources/UI/<name>.txt gives a control its buttons, one a line: name x y width height.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Priralin
{
	public class UIControl
	{
		public string name;
		public Vector2 position = Vector2.zero;
		public Vector2 size = Vector2.zero;
		public int depth = 0;
		public List<UIControl> children = new List<UIControl>();
	}
	
	public class UIControl_Button : UIControl
	{
		// True in the frame in which the mouse button goes down inside the button
		public bool IsPressedOnce()
		{
			Vector2 p = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) / Screen.width - position;
			
			return Input.GetMouseButtonDown(0) && (p.x >= 0) && (p.y >= 0) && (p.x < size.x) && (p.y < size.y);
		}
	}
	
	public class UISystem
	{
		public List<UIControl> roots = new List<UIControl>();
		
		// Make a control, with the buttons of its layout where there is one
		public static T CreateControl<T>(string name) where T : UIControl, new()
		{
			T control = new T { name = name };
			TextAsset layout = Resources.Load("UI/" + name) as TextAsset;
			
			if(layout != null)
			{
				foreach(string line in layout.text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
				{
					string[] w = line.Split(' ');
					float[] f = Array.ConvertAll(w[1..], s => float.Parse(s, CultureInfo.InvariantCulture));
					
					control.children.Add(new UIControl_Button { name = w[0], position = new Vector2(f[0], f[1]), size = new Vector2(f[2], f[3]) });
				}
			}
			
			return control;
		}
		
		public void Add(UIControl control)
		{
			roots.Add(control);
		}
		
		public void Remove(UIControl control)
		{
			roots.Remove(control);
		}
		
		// Find a control by name among the added ones and their children
		public T FindControl<T>(string name) where T : UIControl
		{
			return Find(roots, name) as T;
		}
		
		private static UIControl Find(List<UIControl> controls, string name)
		{
			foreach(UIControl c in controls)
			{
				UIControl found = (c.name == name) ? c : Find(c.children, name);
				
				if(found != null)
				{
					return found;
				}
			}
			
			return null;
		}
	}
}
