// Stand-in for Unity's UI library (UnityEngine.UI): the screen's elements, with only the members the
// game's scripts call. Setting a text prints it as the screen would show it.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color32 color;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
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

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class InputField : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent ();
	}

	public class Slider : MonoBehaviour
	{
		public float maxValue, value;
	}
}
