using OneP.Samples;
using UnityEngine.UI;

/// <summary>
/// The message list: counts the player's messages.
/// </summary>
public class Manager_Messages : SingletonMono<Manager_Messages>
{
	public int messagecount;
	public Text text_messagecount;

	public void deleteOneMessage ()
	{
		messagecount--;
		text_messagecount.text = messagecount.ToString ();
	}
}
