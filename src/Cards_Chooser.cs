using System.Collections;
using UnityEngine;

/// <summary>
/// Builds the reward of the current chest: its gold and crowns, and stacks of random cards.
/// </summary>
public class Cards_Chooser
{
	public IEnumerator choose_cards (System.Action<Chest_Reward> done)
	{
		Chest chest = Gamedaten.manager_arena.getChest (Chestswitch.current_chest_id);
		Chest_Reward reward = new Chest_Reward ();
		reward.gold = chest.gold;
		reward.crown = chest.crown;
		for (int i = 0; i < chest.cardstacks; i++) {
			Cardcounter stack = new Cardcounter ();
			stack.card_id = Random.Range (0, Gamedaten.allCards.Count);
			stack.count = chest.cardsperstack;
			reward.cards.Add (stack);
			yield return null;
		}
		done (reward);
	}

	public static void showtime ()
	{
		Debug.Log ("Cards_Chooser time: " + Time.time);
	}
}
