/*
 * Runs the chest-opening sequence. The player pays for the chest or uses a free one, the chest is
 * animated, a reward is drawn, and the reward is revealed one card per tap. startOpenChest checks
 * the chest and the price, blocks global input and starts moveChest. moveChest slides the chest,
 * gets a Chest_Reward from Cards_Chooser, swaps in the open image and starts showCard. Each
 * showCard ends by setting cantap, so the next tap on button_ShowNewCard runs newCard. newCard
 * resets the card and then either shows the next one or, once reward.cards is empty, runs
 * endOpenChest, which restores the chest, unblocks input and reloads the deck. firstcard marks the
 * first reveal, which pays out gold, crowns and experience and shows a gold card when the gold is
 * not zero.
 */
using System.Collections;
using OneP.Samples;
using UnityEngine.UI;
using SVGImporter;
using UnityEngine;

public class Manager_Open_Chest : MonoBehaviour
{
	/// <summary>
	/// Hidden while a chest is opening and shown again in endOpenChest.
	/// </summary>
	public GameObject ausblenden_beim_oeffnen;
	public UI_image_chest object_chest;
	/// <summary>
	/// Looked up lazily in startOpenChest. It is disabled while the chest moves and re-enabled at
	/// the end.
	/// </summary>
	Animator chest_animator;
	public GameObject single_card;
	RectTransform single_card_recttransform;
	UI_Single_Deck_Card ui_single_card;
	public Sprite card_default;
	public Sprite card_gold;
	public SVGAsset goldicon;
	/// <summary>
	/// True at the start of each chest and set back to true in endOpenChest.
	/// </summary>
	bool firstcard = true;
	/// <summary>
	/// Multiplies every showCard animation duration: 1 normally, 0.1 after a tap during an
	/// animation.
	/// </summary>
	float speed = 1.0f;



	private Chestswitch chestswitch;
	int counter;
	/// <summary>
	/// Filled by moveChest. showCard removes one card per reveal until the list is empty.
	/// </summary>
	Chest_Reward reward;
	public GameObject panel_for_next_card;
	/// <summary>
	/// True only between the end of a reveal and the next tap.
	/// </summary>
	bool cantap;
	bool onAnim;

	public void startOpenChest ()
	{
		// When a free chest is available it is used instead of charging, even if the player could
		// pay. If the chest cannot be afforded and is not free, nothing happens and no message is
		// shown.
		if (Global.canInput ()) {
			Chest chest = Gamedaten.manager_arena.getChest (Chestswitch.current_chest_id);
			if (chest != null) {
				bool havefreechest=SingletonMono<Game>.instance.currentplayer.haveFreeChest(Chestswitch.current_chest_id);
				if (SingletonMono<Game>.instance.canbuy(chest.getKostengold(),chest.getKostenkrone()) ||havefreechest) {
					if(!havefreechest)
					SingletonMono<Game>.instance.buy(chest.getKostengold(),chest.getKostenkrone());
					else
					  SingletonMono<Game>.instance.currentplayer.openFreechest(Chestswitch.current_chest_id);


					SingletonMono<Game>.instance.currentplayer.openChest(Chestswitch.current_chest_id);
					// Experience grows with the chest id; for example, id 2 gives (2 + 1) * 10 =
					// 30.
					int exp = (Chestswitch.current_chest_id + 1) * 10;
					SingletonMono<Game>.instance.getFreeChestBonus(exp);
					panel_for_next_card.SetActive (true);
					if (chestswitch == null)
						chestswitch = (Chestswitch)gameObject.GetComponent (typeof(Chestswitch));
					chestswitch.object_chest.gameobject_chest_cost.SetActive (false);
					counter = 0;
					// Global input stays blocked until endOpenChest releases it.
					Global.set_blockinput (true);
					if (chest_animator == null)
						chest_animator = (Animator)object_chest.image_chest.GetComponent (typeof(Animator));
					if (single_card_recttransform == null)
						single_card_recttransform = (RectTransform)single_card.GetComponent (typeof(RectTransform));
					if (ui_single_card == null)
						ui_single_card = (UI_Single_Deck_Card)single_card.GetComponent (typeof(UI_Single_Deck_Card));
				
				
					StartCoroutine (moveChest ());


				}
			}
			else {
				SingletonMono<Game>.instance.showInfo ("Please Change Chest");
			}
		}
	}

	public void button_ShowNewCard ()
	{
		// A tap during an animation only speeds it up. Animation steps that have already started
		// keep their duration, and the remaining steps run at a tenth of their time.
		if (cantap) {
			cantap = false;
			StartCoroutine (newCard ());
		}
		else if (onAnim) 
			speed=0.1f;
			
	}

	IEnumerator moveChest ()
	{
		// The Animator is switched off while the chest is moved by script and switched on again in
		// endOpenChest.
		chest_animator.enabled = false;
		ausblenden_beim_oeffnen.SetActive (false);

		SingletonMono<Game>.instance.soundmanager.openChest (Chestswitch.current_chest_id);
		yield return StartCoroutine (AnimationScripts.posAnimation (object_chest.image_chest.rectTransform, 0.5f, new Vector3 (0, -220, 0)));


		Cards_Chooser card_chooser = new Cards_Chooser ();
		Cards_Chooser.showtime ();
		reward = null;
		// reward is cleared first and then set by the callback. The lines after this yield assume
		// the callback has run.
		yield return StartCoroutine (card_chooser.choose_cards (delegate ( Chest_Reward myReturnValue) {
			reward = myReturnValue;
			return;
		}));
		Cards_Chooser.showtime ();

		// Index 1 of images_chests supplies the image used while the chest is open, keyed by chest
		// id. endOpenChest uses index 0.
		Hashtable chest_ofen = (Hashtable)Gamedaten.images_chests [1];
		object_chest.image_chest.vectorGraphics = (SVGAsset)chest_ofen [Chestswitch.current_chest_id];
		object_chest.text_cardcounter.text = reward.cards.Count.ToString();
		object_chest.object_cardcounter.SetActive (true);		
		// Started without waiting, so moveChest finishes while the first card is still animating.
		StartCoroutine (showCard ());


		yield return null;
	}

	IEnumerator showCard ()
	{
		onAnim=true;
		// Each reveal starts at normal speed, so a speed-up applies only to the current card.
		speed=1.0f;

		yield return StartCoroutine (AnimationScripts.pos_scaleAnimation (single_card_recttransform, 0.5f*speed, new Vector3 (0, 50, 0)));
		yield return StartCoroutine (AnimationScripts.posAnimation (single_card_recttransform, 0.2f*speed, new Vector3 (-220, 300, 0)));
		// At 90 degrees the card is edge-on, so its face is swapped while it is hidden. The X
		// scale of -1 cancels the mirroring that the later turn to 180 degrees would cause.
		yield return StartCoroutine (AnimationScripts.posRotate (single_card_recttransform, 0.3f*speed, new Vector3 (0, 90, 0)));
		single_card_recttransform.localScale = new Vector3 (-1, 1, 1);

		Karte k=null;
		Cardcounter count=null;
		// Gold, crowns and chest experience are paid only once per chest, on the first reveal.
		if (firstcard) {
			Chest tchest = Gamedaten.manager_arena.getChest (Chestswitch.current_chest_id);
			SingletonMono<Game>.instance.getgold (reward.gold);
			SingletonMono<Game>.instance.getcrown (reward.crown);
			SingletonMono<Game>.instance.showRewardInfo (0, reward.crown);
			SingletonMono<Game>.instance.getExp (tchest.get_expcount ());
		}
		// If the reward has no gold, the first reveal is already a card and firstcard is cleared
		// here, so the gold card never appears. Otherwise the first reveal takes the gold branch
		// and firstcard stays true until the end of showCard.
		if ((!firstcard) || reward.gold==0) {
			
			firstcard = false;
			// Cards are drawn in random order. Each drawn card is removed from the list, so with 3
			// cards left the counter drops to 2.
			int pos = Random.Range (0, reward.cards.Count);
			k = (Karte)Gamedaten.allCards [reward.cards [pos].card_id];
			// The rarity sound plays only if no speed-up tap has happened yet during this reveal.
			if(speed==1.0f)
				SingletonMono<Game>.instance.soundmanager.getCardsound (k.get_rarity ());
			Cardcounter counter = new Cardcounter ();
			counter.card_id = k.get_id ();
			counter.count = reward.cards [pos].count;
			reward.cards.RemoveAt (pos);
			object_chest.text_cardcounter.text = reward.cards.Count.ToString();
			count = SingletonMono<Game>.instance.currentplayer.get_cardcounter_by_id (k.get_id ());
			// A card the player does not own is added and then fetched again so its counter
			// exists. A card below max level simply gains copies. A card at max level is turned
			// into gold instead; for example, 5 copies with a bonus of 20 give +100.
			if (count == null) {
				SingletonMono<Game>.instance.currentplayer.add_cards (counter);
				count = SingletonMono<Game>.instance.currentplayer.get_cardcounter_by_id (k.get_id ());
			} else if (count.level < Gamedaten.getMaxLevel (k.get_rarity ())) {
				SingletonMono<Game>.instance.currentplayer.add_cards (counter);
			} else {
				int MaxCardGoldReward= counter.count * Gamedaten.rarityBonusGold(k.get_rarity());
				ui_single_card.maxLevelCardGoldReward.text= "+" +  MaxCardGoldReward;
				SingletonMono<Game>.instance.getgold(MaxCardGoldReward);
			}
			ui_single_card.image_card.sprite = k.get_image (true);
			ui_single_card.text_info.text = counter.count + "x";
			Color32 temp = (Color32)Gamedaten.raritycolor [k.get_rarity ()];
			ui_single_card.namebackground.color = new Color32 (temp.r, temp.g, temp.b, 150);
			ui_single_card.text_info.gameObject.SetActive (true);
			ui_single_card.namebackground.gameObject.SetActive (true);
			ui_single_card.textelexiercost.text= k.get_cost();
			ui_single_card.textelexiercost.transform.parent.gameObject.SetActive(true);

		} else {
			ui_single_card.image_card.sprite = card_gold;
			ui_single_card.text_info.text = reward.gold + "x";
			Color32 temp = (Color32)Gamedaten.raritycolor [CustomEnum.rarity.normal];
			ui_single_card.namebackground.color = new Color32 (temp.r, temp.g, temp.b, 150);
			ui_single_card.namebackground.gameObject.SetActive (true);
			ui_single_card.text_info.gameObject.SetActive (true);
			ui_single_card.textelexiercost.transform.parent.gameObject.SetActive(false);
			SingletonMono<Game>.instance.soundmanager.getGoldsound();
		}
	

			



		yield return StartCoroutine (AnimationScripts.posRotate (single_card_recttransform, 0.3f*speed, new Vector3 (0, 180, 0)));
		// The card branch has already cleared firstcard, so firstcard is still true here only
		// while the gold card is shown.
		if (!firstcard) {
			ui_single_card.cardinfo.text_name.text = k.get_name ();
			ui_single_card.cardinfo.text_rairity.text = getRarityType (k.get_rarity ());
		} else {
			ui_single_card.cardinfo.text_name.text ="Gold" ;
			ui_single_card.cardinfo.text_rairity.text =string.Empty;
		}
		yield return StartCoroutine (AnimationScripts.scaleAnimation (ui_single_card.cardinfo.text_name.rectTransform, 0.1f*speed, new Vector3 (1, 1, 1)));
		if (!firstcard) {
			ui_single_card.cardinfo.text_rairity.color = (Color32)Gamedaten.raritycolor [k.get_rarity ()];
		}
		yield return StartCoroutine (AnimationScripts.scaleAnimation (ui_single_card.cardinfo.text_rairity.rectTransform, 0.1f*speed, new Vector3 (1, 1, 1)));

		if (!firstcard) {
			// kartengebrauch is compared with the cards held. For example, needing 10 and holding
			// 12 gives a green bar, the full-arrow animation and the upgrade text, while holding 4
			// gives a blue bar.
			if (count.level < Gamedaten.getMaxLevel (k.get_rarity ())) {
				UpgradeObject temp_upgradeobject = Gamedaten.get_upgradekosten (k.get_rarity (), count.level);
				ui_single_card.slider.maxValue = temp_upgradeobject.kartengebrauch;
				ui_single_card.slider.value = count.count;
				ui_single_card.text_slider.text = count.count + "/" + temp_upgradeobject.kartengebrauch;

				if (temp_upgradeobject.kartengebrauch <= count.count) {
					ui_single_card.image_slider_fill.vectorGraphics = OneP.Samples.SingletonMono<Manager_Deck>.instance.green;
					ui_single_card.image_arrow.vectorGraphics = OneP.Samples.SingletonMono<Manager_Deck>.instance.green_arrow;
					ui_single_card.animator_arrow.enabled = true;
					ui_single_card.animator_arrow.SetBool ("full", true);

					ui_single_card.cardinfo.text_upgrade_available.gameObject.SetActive (true);
					
				} else {
					ui_single_card.image_slider_fill.vectorGraphics = OneP.Samples.SingletonMono<Manager_Deck>.instance.blue;
					ui_single_card.image_arrow.vectorGraphics = OneP.Samples.SingletonMono<Manager_Deck>.instance.blue_arrow;
					ui_single_card.animator_arrow.enabled = false;
				}

			} else {

				// At max level the bar shows a full 1/1 with MAX, and the gold-conversion label
				// added above is made visible.
				ui_single_card.text_slider.text = "MAX";
				ui_single_card.slider.maxValue = 1;
				ui_single_card.slider.value = 1;
				ui_single_card.image_slider_fill.vectorGraphics = OneP.Samples.SingletonMono<Manager_Deck>.instance.green;
				ui_single_card.image_arrow.vectorGraphics = OneP.Samples.SingletonMono<Manager_Deck>.instance.green_arrow;
				ui_single_card.animator_arrow.enabled = false;
				ui_single_card.maxLevelCardGoldReward.transform.parent.gameObject.SetActive(true);

			}
			ui_single_card.cardinfo.text_level.text = "Level " + count.level;
			ui_single_card.cardinfo.text_level.color = (Color32)Gamedaten.raritycolor [k.get_rarity ()];
			ui_single_card.cardinfo.text_level.gameObject.SetActive (true);
		} else {
			ui_single_card.cardinfo.text_level.gameObject.SetActive (false);
			ui_single_card.slider.maxValue = 0;
			ui_single_card.slider.value = 0;
			ui_single_card.image_arrow.vectorGraphics =goldicon;
			ui_single_card.animator_arrow.enabled = false;
			ui_single_card.cardinfo.text_level.text = "Your Gold";
			ui_single_card.cardinfo.text_level.color =new Color32 (255,255,255,255);
			ui_single_card.cardinfo.text_level.gameObject.SetActive (true);
			// Shows the player's gold total, which already includes the payout made at the start
			// of this reveal.
			ui_single_card.text_slider.text = SingletonMono<Game>.instance.currentplayer.gold.ToString();
		}





		yield return StartCoroutine (AnimationScripts.scaleAnimation (ui_single_card.slider.GetComponent<RectTransform>(), 0.1f*speed, new Vector3 (1, 1, 1)));		


		firstcard = false;
		// Only now can the next tap move on to another card.
		cantap = true;
		onAnim = false;

		yield return null;
	}

	IEnumerator resetCard ()
	{
		yield return StartCoroutine (AnimationScripts.scaleAnimation (single_card_recttransform, 0.1f, new Vector3 (0, 0, 0)));
		single_card_recttransform.localScale = new Vector3 (0, 0, 0);
		single_card_recttransform.eulerAngles = new Vector3(0,0,0);


		ui_single_card.image_card.sprite = card_default;
		ui_single_card.textelexiercost.transform.parent.gameObject.SetActive(false);
		ui_single_card.text_info.gameObject.SetActive (false);
		// Name, rarity and slider are flattened to zero height, so the scale animations in
		// showCard grow them back to full size.
		ui_single_card.cardinfo.text_name.rectTransform.localScale = new Vector3 (1, 0, 0);
		ui_single_card.cardinfo.text_rairity.rectTransform.localScale = new Vector3 (1, 0, 0);
		ui_single_card.cardinfo.text_level.gameObject.SetActive (false);
		ui_single_card.slider.GetComponent<RectTransform>().localScale = new Vector3 (1, 0, 0);
		ui_single_card.cardinfo.text_upgrade_available.gameObject.SetActive (false);
		ui_single_card.namebackground.gameObject.SetActive (false);
		// The card is put back at its starting spot in front of the chest.
		single_card_recttransform.anchoredPosition = new Vector3 (0, -220, 0);
		ui_single_card.maxLevelCardGoldReward.transform.parent.gameObject.SetActive(false);
		yield return null;
	}

	IEnumerator newCard ()
	{
		yield return StartCoroutine (resetCard ());
		// The next step is chosen by the cards left in reward.cards.
		if (reward.cards.Count > 0)
			StartCoroutine (showCard ());
		else
			StartCoroutine (endOpenChest ());
		yield return null;

	}

	IEnumerator endOpenChest ()
	{
		// cantap is cleared so taps do nothing while the chest closes; firstcard is reset for the
		// next chest.
		cantap = false;
		firstcard = true;
		object_chest.object_cardcounter.SetActive(false);
		yield return StartCoroutine (resetCard ());

		yield return StartCoroutine (AnimationScripts.scaleAnimation (object_chest.image_chest.rectTransform, 0.02f, new Vector3 (1, 1, 1)));
		yield return StartCoroutine (AnimationScripts.posAnimation (object_chest.image_chest.rectTransform, 1f, new Vector3 (0, 0, 0)));
		

		Hashtable chest_zu = (Hashtable)Gamedaten.images_chests [0];
		// Switches back to the closed-chest image for the current id.
		object_chest.image_chest.vectorGraphics = (SVGAsset)chest_zu [Chestswitch.current_chest_id];


		chest_animator.enabled = true;
		ausblenden_beim_oeffnen.SetActive (true);
		chestswitch.showCost ();
		Global.set_blockinput (false);
		panel_for_next_card.SetActive(false);
		// Reloads the deck view after cards were added during the opening.
		Manager_Deck.instance.reload_deck();
      

	}

	string getRarityType (CustomEnum.rarity rarity)
	{
		// Any rarity not listed here gives an empty string.
		if (rarity == CustomEnum.rarity.normal)
			return "Common Card";
		else if (rarity == CustomEnum.rarity.rare)
			return "Rare Card";
		else if (rarity == CustomEnum.rarity.epic)
			return "Epic Card";
		else if (rarity == CustomEnum.rarity.legendary)
			return "Legendary Card";

		return string.Empty;
	}
}
