// The host's part: the engine's player loading the main scene. It builds the scene in code as the
// scene file would (the objects, the game's components and their fields, blank placeholder art and
// sounds), sends Awake and Start, then turns each typed command into a tap on the scene's buttons or a
// step of the message list.
using System;
using System.Collections.Generic;
using SVGImporter;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MainScene
{
	/// <summary>
	/// Printed once at start, for an unknown or empty command, and when a command's arguments fail
	/// to parse.
	/// </summary>
	const string usage = "Commands: open ID, tap, rename NAME, message FROM|FROMID|HEADER|TIME|BODY, reply, "
		+ "gift gold|crown COUNT MESSAGEID SECRET FROM, claim, share, rate, facebook, link URL, quit";
	/// <summary>
	/// Every GameObject made through make, in creation order; the constructor sends Start through
	/// this list.
	/// </summary>
	readonly List<GameObject> objects = new List<GameObject> ();
	public Game game;
	public Manager_Online online;
	public Manager_Messages messages;
	public Manager_Open_Chest openchest;
	public UI_Single_Deck_Card card;
	public PlayerMessage playermessage;
	public NewMessage newmessage;
	public RewardGoldCrownMessage giftview;
	public GameObject messagelist;
	public OpenExternLink links;

	/// <summary>
	/// AddComponent sends Awake to each component as it is added, before its fields are set; Start
	/// is sent only after all wiring is done.
	/// </summary>
	public MainScene ()
	{
		// The root carries the sound, game, online, friends and messages components together; the
		// singleton ones set their static instance when constructed.
		GameObject root = make ("Game", null);
		Manager_Sound sound = root.AddComponent<Manager_Sound> ();
		sound.audiosource = root.AddComponent<AudioSource> ();
		// Indexed by chest id, so there is one clip for each of the ids 0 to 2 that Manager_Arena
		// holds.
		sound.chestsounds = new[] { blank<AudioClip> ("open_chest_0"), blank<AudioClip> ("open_chest_1"), blank<AudioClip> ("open_chest_2") };
		// Indexed by the rarity's int value, in the enum's order: normal, rare, epic, legendary.
		sound.cardsounds = new[] { blank<AudioClip> ("card_normal"), blank<AudioClip> ("card_rare"), blank<AudioClip> ("card_epic"), blank<AudioClip> ("card_legendary") };
		sound.goldsound = blank<AudioClip> ("gold");
		game = root.AddComponent<Game> ();
		game.soundmanager = sound;
		game.text_gold = add<Text> ("Gold");
		game.text_crown = add<Text> ("Crowns");
		game.text_info = add<Text> ("Info");
		game.text_rewardinfo = add<Text> ("Reward");
		online = root.AddComponent<Manager_Online> ();
		online.panel_googlelogin = make ("Google login panel", null);
		online.panel_googlelogin.SetActive (false);
		online.input_newname = add<InputField> ("New name");
		Manager_Friends friends = root.AddComponent<Manager_Friends> ();
		friends.text_name = add<Text> ("Friends panel name");
		friends.text_friendcode = add<Text> ("Friends panel friend code");
		messages = root.AddComponent<Manager_Messages> ();
		messages.text_messagecount = add<Text> ("Message count");
		// Awake sets the static loadingscreen as the component is added; its text is assigned
		// right after.
		add<Manager_Loadingscreen> ("Loading screen").text = add<Text> ("Loading screen text");
		Manager_Deck deck = add<Manager_Deck> ("Deck");
		deck.green = blank<SVGAsset> ("green");
		deck.green_arrow = blank<SVGAsset> ("green_arrow");
		deck.blue = blank<SVGAsset> ("blue");
		deck.blue_arrow = blank<SVGAsset> ("blue_arrow");
		deck.text_deck = add<Text> ("Deck cards");

		UI_image_chest chest = add<UI_image_chest> ("Chest");
		chest.image_chest = add<SVGImage> ("Chest image");
		chest.image_chest.gameObject.AddComponent<Animator> ();
		chest.gameobject_chest_cost = make ("Chest cost", null);
		chest.text_cardcounter = add<Text> ("Cards left");
		chest.object_cardcounter = make ("Card counter", null);
		openchest = add<Manager_Open_Chest> ("Open chest");
		// Shares the chest view with openchest.object_chest below, so showCost and the opener act
		// on one object.
		Chestswitch chestswitch = openchest.gameObject.AddComponent<Chestswitch> ();
		chestswitch.object_chest = chest;
		chestswitch.text_cost = add<Text> ("Chest cost text");
		openchest.object_chest = chest;
		openchest.ausblenden_beim_oeffnen = make ("Chest menu", null);
		openchest.panel_for_next_card = make ("Next card panel", null);
		openchest.card_default = blank<Sprite> ("card_default");
		openchest.card_gold = blank<Sprite> ("card_gold");
		openchest.goldicon = blank<SVGAsset> ("gold_icon");
		card = add<UI_Single_Deck_Card> ("Card");
		openchest.single_card = card.gameObject;
		card.image_card = add<Image> ("Card image");
		card.namebackground = add<Image> ("Card name background");
		card.text_info = add<Text> ("Card count");
		card.textelexiercost = add<Text> ("Card cost", make ("Card cost panel", null));
		card.maxLevelCardGoldReward = add<Text> ("Max level gold", make ("Max level panel", null));
		card.slider = add<Slider> ("Card progress bar");
		card.text_slider = add<Text> ("Card progress");
		card.image_slider_fill = add<SVGImage> ("Card progress fill");
		card.image_arrow = add<SVGImage> ("Card arrow");
		card.animator_arrow = card.image_arrow.gameObject.AddComponent<Animator> ();
		card.cardinfo.text_name = add<Text> ("Card name");
		card.cardinfo.text_rairity = add<Text> ("Card rarity");
		card.cardinfo.text_level = add<Text> ("Card level");
		card.cardinfo.text_upgrade_available = add<Text> ("Upgrade available");

		playermessage = add<PlayerMessage> ("Message");
		playermessage.fieldheader = add<Text> ("Message from");
		playermessage.header = add<Text> ("Message header");
		playermessage.time = add<TextMeshProUGUI> ("Message time");
		playermessage.body = add<Text> ("Message body");
		playermessage.reply = add<Button> ("Reply button");
		newmessage = add<NewMessage> ("New message");
		newmessage.text_to = add<Text> ("New message to");
		newmessage.text_header = add<Text> ("New message header");
		messagelist = make ("Message list", null);
		giftview = add<RewardGoldCrownMessage> ("Gift", make ("Gift panel", null));
		giftview.text_giftcount = add<TextMeshProUGUI> ("Gift count");
		giftview.image_gifttype = add<SVGImage> ("Gift type");
		giftview.button_giftbutton = add<Button> ("Claim button");
		links = add<OpenExternLink> ("Links");

		// Each object passes Start to all of its components; the Game root comes first, so
		// Game.Start runs before the Start of any later object.
		foreach (GameObject gameObject in objects.ToArray ())
			gameObject.SendMessage ("Start");
	}

	/// <summary>
	/// Reads commands until the input ends or quit is given.
	/// </summary>
	static void Main ()
	{
		MainScene scene = new MainScene ();
		Console.WriteLine (usage);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				if (!scene.command (line))
					return;
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine (usage);
			}
		}
	}

	/// <summary>
	/// Carries out one typed command; false once the app is closed.
	/// </summary>
	public bool command (string line)
	{
		// Split on single spaces, so doubled spaces give empty words; an empty line gives one
		// empty word and falls through to the usage.
		string[] words = line.Trim ().Split (' ');
		// Everything after the first word, with inner spaces kept: "rename Big Bob" gives "Big
		// Bob".
		string rest = line.Trim ().Substring (words [0].Length).Trim ();
		switch (words [0]) {
		case "open":
			// The static id is set before opening because Chestswitch and Cards_Chooser read the
			// chest from it; only ids 0, 1 and 2 are held.
			Chestswitch.current_chest_id = int.Parse (words [1]);
			openchest.startOpenChest ();
			break;
		case "tap":
			openchest.button_ShowNewCard ();
			break;
		case "rename":
			online.input_newname.text = rest;
			online.start_rename ();
			break;
		case "message":
			// "message Ann|7|Hi|12:00|Hello" gives sender Ann, sender id 7, header Hi, time 12:00
			// and body Hello; pieces past the fifth are ignored.
			string[] parts = rest.Split ('|');
			playermessage.showMessage (parts [0], int.Parse (parts [1]), parts [2], parts [3], parts [4], newmessage);
			break;
		case "reply":
			tap (playermessage.reply);
			break;
		case "gift":
			// The counter counts the list's entries; Manager_Messages.deleteOneMessage lowers it
			// again.
			messages.messagecount++;
			// For "gift gold 50 3 abc 2": type gold, count 50, message id 3, secret abc, sender id
			// 2. The entry is named after the message id.
			GameObject entry = make ("Gift entry " + words [3], messagelist);
			giftview.showMessage (messagelist, entry, int.Parse (words [5]), words [4], Enum.Parse<CustomEnum.gifttype> (words [1]), int.Parse (words [2]), int.Parse (words [3]));
			break;
		case "claim":
			tap (giftview.button_giftbutton);
			break;
		case "share":
			links.shareEinladung ();
			break;
		case "rate":
			links.OpenRate ();
			break;
		case "facebook":
			links.OpenFacebook ();
			break;
		case "link":
			links.openLink (rest);
			break;
		case "quit":
			links.closeapp ();
			// Returning false makes Main return and stop reading.
			return false;
		default:
			Console.WriteLine (usage);
			break;
		}
		return true;
	}

	/// <summary>
	/// A hidden button can't be tapped.
	/// </summary>
	static void tap (Button button)
	{
		// Only the button's own active flag is checked, not its parents'.
		if (button.gameObject.activeSelf)
			button.onClick.Invoke ();
		else
			Console.WriteLine (button.gameObject.name + " is hidden");
	}

	GameObject make (string name, GameObject parent)
	{
		GameObject gameObject = new GameObject (name);
		if (parent != null)
			gameObject.transform.parent = parent.transform;
		objects.Add (gameObject);
		return gameObject;
	}

	/// <summary>
	/// Makes one new object per component, so the given name labels that component's printed
	/// output.
	/// </summary>
	T add<T> (string name, GameObject parent = null) where T : Component, new()
	{
		return make (name, parent).AddComponent<T> ();
	}

	static T blank<T> (string name) where T : UnityEngine.Object, new()
	{
		return new T { name = name };
	}
}
