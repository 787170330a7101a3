using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Signs the player in to Google Play Games and reports the achievements.
/// </summary>
public class GooglePlayHandler
{
	public static bool loginstate;
	const string achievement_share = "achievement_share_invitation";

	public static void signIn ()
	{
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
			loginstate = success;
		});
	}

	public static void shareAchievements ()
	{
		Social.ReportProgress (achievement_share, 100.0, (bool success) => {
			Debug.Log ("Share achievement reported: " + success);
		});
	}
}
