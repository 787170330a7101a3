using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel to write a message.
/// </summary>
public class NewMessage : MonoBehaviour
{
	public Text text_to, text_header;
	public int toid;

	public void replay (string toname, int toid, string header)
	{
		this.toid = toid;
		text_to.text = toname;
		text_header.text = header;
		gameObject.SetActive (true);
	}
}
