/*
 * Only references to the card view's texts, images, slider and arrow animator, with no methods.
 * The name, rarity, level and upgrade texts are grouped in a nested Cardinfo.
 */
using SVGImporter;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The card shown while a chest is opened.
/// </summary>
public class UI_Single_Deck_Card : MonoBehaviour
{
	public Image image_card, namebackground;
	public Text text_info, textelexiercost, maxLevelCardGoldReward, text_slider;
	public Slider slider;
	public SVGImage image_slider_fill, image_arrow;
	public Animator animator_arrow;
	public Cardinfo cardinfo = new Cardinfo ();

	[System.Serializable]
	public class Cardinfo
	{
		public Text text_name, text_rairity, text_level, text_upgrade_available;
	}
}
