// Stands in for UnityEngine.GUI (immediate-mode debug buttons): a button reports a press that the
// host gave with Host.PressGuiButton(label), once.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		public static bool Button(Rect position, string text) { return pressed.Remove(text); }
		public static string TextArea(Rect position, string text) { return text; }
	}
}
