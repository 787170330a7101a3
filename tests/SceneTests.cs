/*
 * Plays the main scene through its typed commands without a server: offlineScene points serverurl
 * at a freed, closed port, so the login fails during construction. run captures Console output
 * while commands execute and asserts that command returns false for quit and true for every other
 * command. The tests open a chest stack by stack, read and reply to a message, and run the share,
 * rate and link commands, whose platform calls show up as printed lines. Parallel tests are
 * disabled because serverurl, Console.Out and the scene singletons are shared statics.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The jobs through the example's main scene, driven by its typed commands.
/// </summary>
public class SceneTests
{
	/// <summary>
	/// A scene whose server address points at a closed port: the login fails at start.
	/// </summary>
	internal static MainScene offlineScene ()
	{
		Gamedaten.serverurl = "http://127.0.0.1:" + freePort () + "/";
		return new MainScene ();
	}

	internal static int freePort ()
	{
		// Binding port 0 makes the OS pick an unused loopback port. Stopping the listener leaves
		// that port closed, which offlineScene relies on for a refused connection, while
		// onlineScene starts a GameServer on it.
		TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop ();
		return port;
	}

	/// <summary>
	/// Types the commands and returns what they printed.
	/// </summary>
	internal static string run (MainScene scene, params string[] commands)
	{
		StringWriter output = new StringWriter ();
		TextWriter before = Console.Out;
		// Console.Out is swapped for the run and restored in finally, even when an assertion
		// throws, so later tests print to the real console.
		Console.SetOut (output);
		try {
			// Every command must return true except quit, which must return false.
			foreach (string command in commands)
				Assert.Equal (command != "quit", scene.command (command));
		} finally {
			Console.SetOut (before);
		}
		return output.ToString ();
	}

	[Fact]
	public void OpeningAChestPaysItShowsGoldThenEachCardAndClosesIt ()
	{
		MainScene scene = offlineScene ();
		Player player = scene.game.currentplayer;
		// For a fresh player neither command opens a chest: the open count stays 0, input stays
		// enabled and the info text asks for another chest.
		run (scene, "open 1", "open 9");
		Assert.Equal (0, player.getOpenChestCount (1));
		Assert.True (Global.canInput ());
		Assert.Equal ("Please Change Chest", scene.game.text_info.text);

		// The legendary cards are owned at their max level already: each stack of them turns into gold.
		player.add_cards (new Cardcounter { card_id = 6 });
		player.add_cards (new Cardcounter { card_id = 7 });
		player.gold = 600;
		// Set to 90 so that this single opening is enough to grant free chest 0, which open 0 uses
		// up at the end.
		player.currentFreeChestStatus = 90;
		run (scene, "open 1");
		// Gold is at 300, down from 600, before any card stack is shown. The opening also gave 1
		// crown and 50 exp, and input is blocked while the gold reward is on screen.
		Assert.Equal (300, player.gold);
		Assert.Equal (1, player.crown);
		Assert.Equal (50, player.showexp ());
		Assert.Equal (1, player.getOpenChestCount (1));
		Assert.True (player.haveFreeChest (0));
		Assert.Equal ("Gold", scene.card.cardinfo.text_name.text);
		Assert.False (Global.canInput ());

		int joined = 0;
		// Each tap shows the next of four stacks, and the counter shows how many remain: 3, 2, 1,
		// 0. A legendary stack of 3 pays 3 * 2000 = 6000 gold and its count stays 0. Any other
		// stack adds 3 cards at level 1, and the slider shows owned / cards needed for the next
		// level.
		for (int stack = 4; stack > 0; stack--) {
			int gold = player.gold;
			run (scene, "tap");
			Assert.Equal ((stack - 1).ToString (), scene.openchest.object_chest.text_cardcounter.text);
			Karte card = cardNamed (scene.card.cardinfo.text_name.text);
			Cardcounter owned = player.get_cardcounter_by_id (card.get_id ());
			if (card.get_rarity () == CustomEnum.rarity.legendary) {
				Assert.Equal (gold + 3 * 2000, player.gold);
				Assert.Equal ("MAX", scene.card.text_slider.text);
				Assert.Equal (0, owned.count);
			} else {
				joined += 3;
				Assert.Equal (owned.count + "/" + Gamedaten.get_upgradekosten (card.get_rarity (), 1).kartengebrauch, scene.card.text_slider.text);
				Assert.Equal ("Level 1", scene.card.cardinfo.text_level.text);
			}
		}
		int collected = 0;
		foreach (Cardcounter owned in player.cards.Values)
			collected += owned.count;
		// Only the non-legendary stacks end up in the collection, so owned counts sum to 3 per
		// such stack.
		Assert.Equal (joined, collected);

		// The last tap closes the chest: input returns, the next-card panel hides, the chest image
		// resets and the deck lists cards at level 1.
		run (scene, "tap");
		Assert.True (Global.canInput ());
		Assert.Equal ("500 Gold", scene.openchest.GetComponent<Chestswitch> ().text_cost.text);
		Assert.False (scene.openchest.panel_for_next_card.activeSelf);
		Assert.Equal (Gamedaten.images_chests [0] [1], scene.openchest.object_chest.image_chest.vectorGraphics);
		Assert.Contains ("Dragon Rider Level 1 x0", OneP.Samples.SingletonMono<Manager_Deck>.instance.text_deck.text);

		// Uses the free chest 0 granted above and counts one opening of chest 0.
		run (scene, "open 0");
		Assert.False (player.haveFreeChest (0));
		Assert.Equal (1, player.getOpenChestCount (0));
	}

	/// <summary>
	/// Finds a card by its displayed name and throws if no card matches, so a wrong name fails the
	/// test.
	/// </summary>
	static Karte cardNamed (string name)
	{
		foreach (Karte card in Gamedaten.allCards.Values)
			if (card.get_name () == name)
				return card;
		throw new ArgumentException (name);
	}

	[Fact]
	public void AMessageShowsAndItsReplyIsAddressedToTheSenderUnlessTheSenderIsOne ()
	{
		MainScene scene = offlineScene ();
		// The message string is split on '|' into sender, sender id, header, time and body. reply
		// hides the message and opens a new message addressed to sender id 5.
		run (scene, "message Alice|5|Hello|12:00|How are you?", "reply");
		Assert.Equal ("How are you?", scene.playermessage.body.text);
		Assert.Equal ("12:00", scene.playermessage.time.text);
		Assert.False (scene.playermessage.gameObject.activeSelf);
		Assert.True (scene.newmessage.gameObject.activeSelf);
		Assert.Equal ("Alice", scene.newmessage.text_to.text);
		Assert.Equal ("Hello", scene.newmessage.text_header.text);
		Assert.Equal (5, scene.newmessage.toid);

		scene.newmessage.gameObject.SetActive (false);
		// Sender id 1 hides the reply button, so reply prints that and no new message opens.
		string output = run (scene, "message System|1|News|13:00|Update", "reply");
		Assert.Equal ("System", scene.playermessage.fieldheader.text);
		Assert.Contains ("Reply button is hidden", output);
		Assert.False (scene.newmessage.gameObject.activeSelf);
	}

	[Fact]
	public void TheShareStartsTheIntentAndReportsItsAchievementFiveSecondsLaterAndTheLinksOpen ()
	{
		MainScene scene = offlineScene ();
		// Read before the commands run, so the expected time of the achievement report is start +
		// 5, formatted with two decimals.
		float start = Time.time;
		// The intent, achievement and URL calls are printed, so the test checks their text. quit
		// comes last: it returns false, and its Application.Quit line ends the output.
		string output = run (scene, "share", "rate", "facebook", "link https://example.org/news", "quit");
		Assert.Contains ("putExtra(android.content.Intent.EXTRA_TEXT, Nice! Chest Simulator or CLash Royale! :-> https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier + ")", output);
		Assert.Contains ("putExtra(android.content.Intent.EXTRA_SUBJECT, GameRequest:)", output);
		Assert.Contains ("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", output);
		Assert.Contains ("Social.ReportProgress(achievement_share_invitation, 100) at " + (start + 5).ToString ("0.00") + "s", output);
		Assert.Contains ("OpenURL: market://details?id=" + Application.bundleIdentifier, output);
		Assert.Contains ("OpenURL: fb://page/000000000000000\nApplication.OpenURL: https://social.example/page-000000000000000", output);
		Assert.Contains ("OpenURL: https://example.org/news", output);
		Assert.EndsWith ("Application.Quit\n", output);
	}
}
