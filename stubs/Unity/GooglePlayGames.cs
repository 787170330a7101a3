// Stand-in for the Google Play Games sign-in service (GooglePlayGames): one local account, whose id and
// name come from the environment variables PLAYGAMES_ID and PLAYGAMES_NAME.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		public static void Activate ()
		{
			Social.localUser = new PlayGamesLocalUser ();
		}
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		public string id { get { return Environment.GetEnvironmentVariable ("PLAYGAMES_ID") ?? "local-player"; } }
		public string userName { get { return Environment.GetEnvironmentVariable ("PLAYGAMES_NAME") ?? "Player"; } }

		public void Authenticate (Action<bool> callback)
		{
			Debug.Log ("Signed in as " + userName);
			callback (true);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	/// <summary>Named by a using of the game's scripts; nothing of it is called.</summary>
	public static class UsingAnchor
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	/// <summary>Named by a using of the game's scripts; nothing of it is called.</summary>
	public static class UsingAnchor
	{
	}
}
