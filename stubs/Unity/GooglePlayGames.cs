// Stand-in for the Google Play Games sign-in service (GooglePlayGames): one local account, whose id and
// name come from the environment variables PLAYGAMES_ID and PLAYGAMES_NAME. With PLAYGAMES_DECLINE set,
// the player declines the sign-in.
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
			bool declined = Environment.GetEnvironmentVariable ("PLAYGAMES_DECLINE") != null;
			Debug.Log (declined ? "Sign-in declined" : "Signed in as " + userName);
			callback (!declined);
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
