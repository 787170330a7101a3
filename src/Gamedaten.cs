using System.Collections;
using SVGImporter;
using UnityEngine;

/// <summary>
/// The game's static data. The server address is read from the environment variable GAMESERVER_URL.
/// </summary>
public static class Gamedaten
{
	public static string serverurl = System.Environment.GetEnvironmentVariable ("GAMESERVER_URL") ?? "http://127.0.0.1:8080/";
	public static Manager_Arena manager_arena = new Manager_Arena ();

	/// <summary>
	/// Card ids run from 0 without gaps: Cards_Chooser draws them by count.
	/// </summary>
	public static Hashtable allCards = new Hashtable () {
		{0, new Karte (0, "Squire", CustomEnum.rarity.normal, 2)},
		{1, new Karte (1, "Spearman", CustomEnum.rarity.normal, 3)},
		{2, new Karte (2, "Fire Mage", CustomEnum.rarity.rare, 4)},
		{3, new Karte (3, "Healer", CustomEnum.rarity.rare, 3)},
		{4, new Karte (4, "Iron Golem", CustomEnum.rarity.epic, 7)},
		{5, new Karte (5, "Storm Caller", CustomEnum.rarity.epic, 5)},
		{6, new Karte (6, "Dragon Rider", CustomEnum.rarity.legendary, 6)},
		{7, new Karte (7, "Shadow King", CustomEnum.rarity.legendary, 5)}
	};

	public static Hashtable raritycolor = new Hashtable () {
		{CustomEnum.rarity.normal, new Color32 (200, 200, 200, 255)},
		{CustomEnum.rarity.rare, new Color32 (255, 140, 0, 255)},
		{CustomEnum.rarity.epic, new Color32 (160, 32, 240, 255)},
		{CustomEnum.rarity.legendary, new Color32 (255, 215, 0, 255)}
	};

	/// <summary>
	/// [0] the closed, [1] the open chest images by chest id.
	/// </summary>
	public static Hashtable[] images_chests = { placeholders ("chest_closed_"), placeholders ("chest_open_") };

	public static Hashtable images_rewardtypes = new Hashtable () {
		{CustomEnum.gifttype.gold.ToString (), placeholder ("gift_gold")},
		{CustomEnum.gifttype.crown.ToString (), placeholder ("gift_crown")}
	};

	// By rarity: the highest level, the gold a card past it is worth, the cards each level needs.
	static int[] maxlevel = { 13, 11, 8, 1 };
	static int[] bonusgold = { 5, 50, 500, 2000 };
	static int[] cardsperlevel = { 2, 2, 1, 1 };

	public static int getMaxLevel (CustomEnum.rarity rarity)
	{
		return maxlevel [(int)rarity];
	}

	public static int rarityBonusGold (CustomEnum.rarity rarity)
	{
		return bonusgold [(int)rarity];
	}

	public static UpgradeObject get_upgradekosten (CustomEnum.rarity rarity, int level)
	{
		UpgradeObject upgrade = new UpgradeObject ();
		upgrade.kartengebrauch = level * cardsperlevel [(int)rarity];
		return upgrade;
	}

	static Hashtable placeholders (string name)
	{
		Hashtable images = new Hashtable ();
		for (int id = 0; id < 3; id++) {
			images.Add (id, placeholder (name + id));
		}
		return images;
	}

	static SVGAsset placeholder (string name)
	{
		SVGAsset asset = new SVGAsset ();
		asset.name = name;
		return asset;
	}
}
