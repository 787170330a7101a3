/*
 * Fills one message view with sender, subject, time and body, and wires its reply button to hand
 * the sender back to NewMessage.
 */
using UnityEngine;

public class PlayerMessage : MonoBehaviour {
	public UnityEngine.UI.Text fieldheader, header;

	public TMPro.TextMeshProUGUI time;
	public UnityEngine.UI.Text body;
	public UnityEngine.UI.Button reply;
	private int fromid;
	private string fromname;
	private string messageheader;
	private NewMessage newmessage;
	public void showMessage(string from,int fromid, string header, string time, string body, NewMessage newmessage){
		this.fieldheader.text = from;
		this.fromname = from;
		this.header.text = header;
		this.messageheader = header;
		this.time.text = time;
		this.body.text = body;
		this.fromid = fromid;
		this.newmessage = newmessage;
		setReplay ();
		this.gameObject.SetActive (true);
	}

	private void setReplay(){
		// Sender id 1 gets no reply button. For other senders, old listeners are removed first so
		// that reopening the view does not stack handlers. A click hides this view and then calls
		// replay with the stored name, id and header.
		if(fromid != 1){
			reply.gameObject.SetActive(true);
			reply.onClick.RemoveAllListeners ();
			reply.onClick.AddListener (() => {this.gameObject.SetActive(false); newmessage.replay(fromname, fromid, messageheader);});
		}else{
			reply.gameObject.SetActive(false);
		}
	}
}
