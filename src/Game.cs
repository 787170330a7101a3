using OneP.Samples;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's root: holds the current player, keeps the gold and crown texts up to date and shows
/// the info texts.
/// </summary>
public class Game : SingletonMono<Game>
{
	public Player currentplayer;
	public Manager_Sound soundmanager;
	public Text text_gold, text_crown, text_info, text_rewardinfo;

	void Start ()
	{
		currentplayer = new Player ();
		GooglePlayHandler.signIn ();
		StartCoroutine (SingletonMono<Manager_Online>.instance.ini (this));
	}

	public void showInfo (string info)
	{
		text_info.text = info;
	}

	public void showRewardInfo (int gold, int crown)
	{
		text_rewardinfo.text = "+" + gold + " Gold +" + crown + " Crowns";
	}

	public bool canbuy (int gold, int crown)
	{
		return currentplayer.canbuy (gold, crown);
	}

	public void buy (int gold, int crown)
	{
		currentplayer.buy (gold, crown);
		showBalance ();
	}

	public void getgold (int gold)
	{
		currentplayer.getgold (gold);
		showBalance ();
	}

	public void getcrown (int crown)
	{
		currentplayer.getcrown (crown);
		showBalance ();
	}

	void showBalance ()
	{
		text_gold.text = currentplayer.gold.ToString ();
		text_crown.text = currentplayer.crown.ToString ();
	}

	/// <summary>
	/// The exp is raised by the prestige bonus before it is added.
	/// </summary>
	public void getExp (int exp)
	{
		if (currentplayer.getexp ((int)(exp * currentplayer.prestigeBonusExp ()))) {
			showInfo ("Level Up! Level " + currentplayer.showlevel ());
		}
	}

	/// <summary>
	/// Every full 100 points of the free chest status grant one free chest of id 0.
	/// </summary>
	public void getFreeChestBonus (int bonus)
	{
		currentplayer.currentFreeChestStatus += bonus;
		while (currentplayer.currentFreeChestStatus >= 100) {
			currentplayer.currentFreeChestStatus -= 100;
			currentplayer.getFreechest (0);
		}
	}
}
