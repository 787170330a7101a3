// Stand-in for the TextMeshPro plug-in (TMPro): a text element; setting its text prints it as the
// screen would show it.
using System;

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.UI.Graphic
	{
		string shown;

		public string text {
			get { return shown; }
			set {
				shown = value;
				Console.WriteLine (gameObject.name + ": " + value);
			}
		}
	}
}
