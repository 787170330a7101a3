using System.Collections.Generic;
using OneP.Samples;
using SVGImporter;
using UnityEngine.UI;

/// <summary>
/// The player's deck: the card collection, and the images of the upgrade progress.
/// </summary>
public class Manager_Deck : SingletonMono<Manager_Deck>
{
	public SVGAsset green, green_arrow, blue, blue_arrow;
	public Text text_deck;

	public void reload_deck ()
	{
		List<string> lines = new List<string> ();
		foreach (Cardcounter counter in SingletonMono<Game>.instance.currentplayer.cards.Values) {
			Karte card = (Karte)Gamedaten.allCards [counter.card_id];
			lines.Add (card.get_name () + " Level " + counter.level + " x" + counter.count);
		}
		lines.Sort ();
		text_deck.text = string.Join (", ", lines);
	}
}
