/*
 * Button handlers that leave the game: sharing an invite through Android, quitting, and opening
 * web, store or social pages. shareTEXT is the common path: it launches a share intent from the
 * Unity player's current activity, then waits five seconds in a coroutine before reporting to
 * GooglePlayHandler.
 */
using UnityEngine;
using System.Collections;

public class OpenExternLink : MonoBehaviour {
	public void shareEinladung(){
		// The store link is built from this app's own bundle identifier, so it follows whatever
		// package is running.
		string text = "Nice! Chest Simulator or CLash Royale! :-> https://play.google.com/store/apps/details?id="+Application.bundleIdentifier;
		this.shareTEXT(text, "GameRequest:");
	}

	public void closeapp(){
		Application.Quit ();
	}

	public void shareTEXT(string text, string subject) {
		// Builds an Android ACTION_SEND intent of type text/plain with the text and subject as
		// extras; it only works on Android.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
		// The coroutine runs on this MonoBehaviour, so deactivating or destroying its GameObject
		// within the five seconds stops the achievement call.
		StartCoroutine(getAchiev());
	}

	private IEnumerator getAchiev(){
		yield return new WaitForSeconds(5);
		GooglePlayHandler.shareAchievements ();
		yield return null;
	}

	public void openLink(string link){
		Application.OpenURL(link);
	}

	public void OpenFacebook (){
		float timestart = Time.timeSinceLevelLoad;
		Application.OpenURL("fb://page/000000000000000");
		if(Time.timeSinceLevelLoad-timestart <= 1){
			Application.OpenURL("https://social.example/page-000000000000000");
		}
	}

	public void OpenRate(){
		// Opens the store page for this app's bundle identifier.
		Application.OpenURL("market://details?id="+Application.bundleIdentifier);
	}
}
