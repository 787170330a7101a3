/*
 * Shows a gold or crown gift attached to a message and claims it from the server. showMessage
 * stores the gift data and binds the button to getReward, which blocks repeat clicks while
 * checkGiftOnline posts the claim. A confirmed claim credits Game, destroys the list entry and
 * tells Manager_Messages to drop one message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using OneP.Samples;

public class RewardGoldCrownMessage : MonoBehaviour {
	/// <summary>
	/// Guards against overlapping claims: it is false while a request runs.
	/// </summary>
	private bool cangetreward = false;
	public TMPro.TextMeshProUGUI text_giftcount;
	public SVGImporter.SVGImage image_gifttype;
	public UnityEngine.UI.Button button_giftbutton;

	private int fromuser;
	private string messagesecret;
	private CustomEnum.gifttype gifttype;
	private int giftcount;
	private int messageid;

	GameObject prefab;
	private GameObject message_panel;
	public void showMessage(GameObject message_panel,GameObject prefab,int fromuser,string messagesecret,CustomEnum.gifttype gifttype,int giftcount,int messageid){
		transform.parent.gameObject.SetActive (true);
		this.fromuser = fromuser;
		this.messagesecret = messagesecret;
		this.gifttype = gifttype;
		this.giftcount = giftcount;
		this.messageid = messageid;
		this.prefab = prefab;
		this.message_panel =message_panel;
		text_giftcount.text = "+" + this.giftcount;
		setrewardType ();
		button_giftbutton.gameObject.SetActive (true);
		button_giftbutton.onClick.RemoveAllListeners ();
		button_giftbutton.onClick.AddListener (()=>StartCoroutine(getReward ()));
		cangetreward = true;
		gameObject.SetActive (true);
	}

	private void setrewardType(){
		// The icon comes from Gamedaten.images_rewardtypes, keyed by the gift type's name.
		SVGImporter.SVGAsset sasset =(SVGImporter.SVGAsset) Gamedaten.images_rewardtypes [gifttype.ToString ()];
		image_gifttype.vectorGraphics = sasset;
	}

	private IEnumerator getReward(){
		// Hides the button and clears the flag for the length of the request, then restores both,
		// so a repeated click during the request does nothing.
		if (cangetreward) {
			cangetreward = false;
			button_giftbutton.gameObject.SetActive(false);
			yield return StartCoroutine (checkGiftOnline ());
			button_giftbutton.gameObject.SetActive(true);
			cangetreward = true;
		}
		yield return null;
	}

	private IEnumerator checkGiftOnline(){
		// When offline, the coroutine ends at once with no message and the button comes back.
		if (SingletonMono<Manager_Online>.instance.isOnline ()) {
			WWWForm form = new WWWForm ();
			form.AddField ("USERID", Manager_Online.friendcode);
			form.AddField ("MESSAGESECRET", messagesecret);
			form.AddField ("MESSAGEID", messageid);
			form.AddField ("FROM", fromuser);
			Debug.Log (Manager_Online.friendcode);
			Debug.Log(messageid);
			Debug.Log(fromuser);
			Dictionary<string, string> head = new Dictionary<string, string>();
			// HTTP Basic authorization: the user:password string is ASCII-encoded and then
			// Base64-encoded.
			head.Add("Authorization", "Basic " + System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("USERNAME:PASSWORD")));

			WWW w = new WWW(Gamedaten.serverurl + "checkGoldCrownGift.php", form.data, head);
			yield return w;
			// A transport error only shows code 10; the gift view stays open so the player can try
			// again.
			if (w.error != null) {
				SingletonMono<Game>.instance.showInfo (OnlineMessageCatalog.getMessage (10));
			} else {
				var N = JSON.Parse (w.text);
				//hier kommt der value der serverseitigen return antwort
				if (N ["status"].AsBool) {
					SingletonMono<Game>.instance.showInfo (OnlineMessageCatalog.getMessage (N ["msgcode"].AsInt));
					if (gifttype == CustomEnum.gifttype.crown) {
						SingletonMono<Game>.Instance.getcrown (giftcount);
					} else if (gifttype == CustomEnum.gifttype.gold) {
						SingletonMono<Game>.Instance.getgold (giftcount);
						
					}
					DestroyObject (prefab);
					SingletonMono<Manager_Messages>.instance.deleteOneMessage ();
				} else {
					SingletonMono<Game>.instance.showInfo (OnlineMessageCatalog.getMessage (N ["msgcode"].AsInt));
					//hier den null fall bearbeiten
					if (N ["msgcode"].AsInt == 130) {
						DestroyObject (prefab);
					}
				}
				
				// After any parsed reply, this gift view closes and the message panel comes back.
				gameObject.SetActive (false);
				message_panel.SetActive (true);
			}
		}
	}
}
