using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chest the player has chosen, and its cost.
/// </summary>
public class Chestswitch : MonoBehaviour
{
	public static int current_chest_id;
	public UI_image_chest object_chest;
	public Text text_cost;

	public void showCost ()
	{
		Chest chest = Gamedaten.manager_arena.getChest (current_chest_id);
		if (chest.getKostenkrone () > 0)
			text_cost.text = chest.getKostenkrone () + " Crowns";
		else
			text_cost.text = chest.getKostengold () + " Gold";
		object_chest.gameobject_chest_cost.SetActive (true);
	}
}
