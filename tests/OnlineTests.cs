/*
 * Drives login, renaming and gift claims of the main scene against a GameServer on a loopback port
 * that a closed listener has just freed, so each test goes through real HTTP. onlineScene starts
 * that server, points the static Gamedaten.serverurl at it and sets the sign-in name before the
 * scene is built, because building the scene is what logs in. To reach the connection-error path,
 * whose text is catalog code 10, later steps switch serverurl to another freed port where nothing
 * listens. serverurl and Manager_Online.friendcode are process-wide statics, and the assembly
 * attribute in SceneTests.cs turns off parallel tests.
 */
using System;
using Xunit;

/// <summary>
/// The online jobs through the example's main scene, against the server stand-in on a free port.
/// </summary>
public class OnlineTests
{
	/// <summary>
	/// Order matters here: the server and serverurl must be set before new MainScene, since the
	/// tests read the login result right after construction with no further step.
	/// </summary>
	static MainScene onlineScene (params string[] gifts)
	{
		int port = SceneTests.freePort ();
		new GameServer (port, gifts).Start ();
		Gamedaten.serverurl = "http://127.0.0.1:" + port + "/";
		Environment.SetEnvironmentVariable ("PLAYGAMES_NAME", "Ann Lee");
		return new MainScene ();
	}

	static string info (MainScene scene)
	{
		return scene.game.text_info.text;
	}

	[Fact]
	public void LoginShowsTheAccountOfTheServerOrTheConnectionError ()
	{
		MainScene scene = onlineScene ();
		// A successful login shows in both the loading screen and the info text, and fills the
		// name and friend code from the server's account.
		Assert.Equal ("Login Success", Manager_Loadingscreen.loadingscreen.text.text);
		Assert.Equal ("Login Success", info (scene));
		Assert.Equal ("Ann Lee", scene.online.manager_friends.text_name.text);
		Assert.Equal ("1", scene.online.manager_friends.text_friendcode.text);

		scene = SceneTests.offlineScene ();
		Assert.Equal (OnlineMessageCatalog.getMessage (10), info (scene));
		Assert.Equal ("Login Failed", Manager_Loadingscreen.loadingscreen.text.text);

		// Without the sign-in, the start stays quiet and the next try shows the sign-in panel. The login
		// of another test stays for the process, so this calls the try that isOnline starts.
		Environment.SetEnvironmentVariable ("PLAYGAMES_DECLINE", "yes");
		scene = SceneTests.offlineScene ();
		Environment.SetEnvironmentVariable ("PLAYGAMES_DECLINE", null);
		Assert.False (scene.online.panel_googlelogin.activeSelf);
		scene.online.StartCoroutine (scene.online.loginplayer ());
		Assert.True (scene.online.panel_googlelogin.activeSelf);
	}

	[Fact]
	public void RenameCostsTenThousandGoldThatComesBackWhenItFails ()
	{
		MainScene scene = onlineScene ();
		Player player = scene.game.currentplayer;
		string serverurl = Gamedaten.serverurl;
		// Exactly 10000 gold, so a successful rename leaves 0 and each refund brings it back to
		// exactly 10000.
		player.gold = 10000;
		SceneTests.run (scene, "rename Bob");
		// A three-letter name is refused before any gold is taken.
		Assert.Equal ("Please Enter Name With More Than 3 Characters", info (scene));
		Assert.Equal (10000, player.gold);

		SceneTests.run (scene, "rename Alexander");
		Assert.Equal ("Rename Success", info (scene));
		Assert.Equal ("Alexander", scene.online.manager_friends.text_name.text);
		Assert.Equal (0, player.gold);

		scene.game.getgold (10000);
		// With friend code 99 the server answers code 50, and the 10000 gold already taken is
		// returned.
		Manager_Online.friendcode = 99;
		SceneTests.run (scene, "rename Someone");
		Assert.Equal (OnlineMessageCatalog.getMessage (50), info (scene));
		Assert.Equal (10000, player.gold);

		// A freshly freed port has no listener, so the request fails with code 10 and the gold
		// comes back again.
		Gamedaten.serverurl = "http://127.0.0.1:" + SceneTests.freePort () + "/";
		SceneTests.run (scene, "rename Someone");
		Assert.Equal (OnlineMessageCatalog.getMessage (10), info (scene));
		Assert.Equal (10000, player.gold);

		// The new name stands on the server: the next login reads it.
		Gamedaten.serverurl = serverurl;
		Assert.Equal ("Alexander", new MainScene ().online.manager_friends.text_name.text);
	}

	[Fact]
	public void AGiftIsCreditedOnceAndStaysWhenTheServerCantBeReached ()
	{
		// The server is seeded with a gift that the first claim matches; claiming credits 500 gold
		// and prints the destruction of entry 7.
		MainScene scene = onlineScene ("7:s3cret:2:1");
		Player player = scene.game.currentplayer;
		string output = SceneTests.run (scene, "gift gold 500 7 s3cret 2", "claim");
		Assert.Equal ("Gift Confirmed", info (scene));
		Assert.Equal (500, player.gold);
		Assert.Contains ("Destroyed: Gift entry 7", output);
		// After the claim, the message count is 0 and the message list stays open.
		Assert.Equal (0, scene.messages.messagecount);
		Assert.True (scene.messagelist.activeSelf);

		// Claiming the same entry a second time gets code 130: gold stays 500, but the entry is
		// still destroyed.
		output = SceneTests.run (scene, "gift gold 500 7 s3cret 2", "claim");
		Assert.Equal (OnlineMessageCatalog.getMessage (130), info (scene));
		Assert.Equal (500, player.gold);
		Assert.Contains ("Destroyed: Gift entry 7", output);

		// With no server reachable, the crown gift stays: nothing is credited, nothing is
		// destroyed, and the gift view remains open for another try.
		Gamedaten.serverurl = "http://127.0.0.1:" + SceneTests.freePort () + "/";
		output = SceneTests.run (scene, "gift crown 5 8 secret 2", "claim");
		Assert.Equal (OnlineMessageCatalog.getMessage (10), info (scene));
		Assert.Equal (0, player.crown);
		Assert.DoesNotContain ("Destroyed", output);
		Assert.True (scene.giftview.gameObject.activeSelf);
	}
}
