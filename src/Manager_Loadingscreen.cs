/*
 * Keeps the most recently awakened loading screen in a static field and sets its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager_Loadingscreen : MonoBehaviour
{
	public static Manager_Loadingscreen loadingscreen;
	public Text text;

	void Awake ()
	{
		loadingscreen = this;
	}

	public void setText (string message)
	{
		text.text = message;
	}
}
