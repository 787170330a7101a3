using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The friends panel: shows the player's online name and friend code.
/// </summary>
public class Manager_Friends : MonoBehaviour
{
	public Text text_name, text_friendcode;
	Manager_Online manager_online;

	public void ini (Manager_Online manager_online)
	{
		this.manager_online = manager_online;
	}

	public void textini (string name, int friendcode)
	{
		text_name.text = name;
		text_friendcode.text = friendcode.ToString ();
	}
}
