/*
 * Serializable save state for one player: currencies, arena, level and experience, owned cards,
 * and counters for chests, free chests, ads and achievements. Cards enter through add_cards, which
 * updates two per-rarity tallies and the per-id Cardcounter table. The chest and free-chest tables
 * count per chest id. goPrestige wipes the progress fields but keeps the lifetime tallies.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player{
	public int gold;
	public int crown;
	public int current_arena_id = 1;
	public System.Collections.Hashtable cards = new System.Collections.Hashtable ();
	public System.Collections.Hashtable collectedcards = new System.Collections.Hashtable ();
	private int currentlevel=1;
	public int currentexp;
	public System.Collections.Hashtable gratischest = new System.Collections.Hashtable();
	public int currentFreeChestStatus = 0;
	public double lastFreeChestTimestamp = 0;
	public int all_collected_gold;
	public int all_collected_crowns;
	public int countFreechestRewards;
	public int countObtainedAchievements;
	public System.Collections.Hashtable openchest = new System.Collections.Hashtable();
	public System.Collections.Hashtable collectetcardsrarity = new System.Collections.Hashtable ();
	public int showedAds;
	public int appOpencount;
	public int prestige;
	public bool isPrestige;
	//hier die einstellungen fürs prestige also fürs resetten

	public void add_cards(Cardcounter cardcounter){
		// The id must be in Gamedaten.allCards; otherwise card is null and get_rarity throws.
		Karte card = (Karte)Gamedaten.allCards [cardcounter.card_id];
		getcollectetcardsrarity (card.get_rarity (), cardcounter.count);
		// This second tally is keyed by the rarity's string name and is kept apart from the
		// enum-keyed one filled just above.
		if (collectedcards.ContainsKey (card.get_rarity ().ToString ())) {
			int temp = (int)collectedcards [card.get_rarity ().ToString ()];
			collectedcards [card.get_rarity ().ToString ()] = temp+ cardcounter.count;
		} else {
			collectedcards.Add (card.get_rarity ().ToString (), cardcounter.count);
		}
		if (cards.ContainsKey(cardcounter.card_id)) {
			Cardcounter c = (Cardcounter)cards [cardcounter.card_id];
			c.add_cards (cardcounter.count);
		} else {
			// A new id stores the passed Cardcounter itself, so later additions for that id change
			// the caller's instance.
			cards.Add(cardcounter.card_id,cardcounter);
		}
	}

	/// <summary>
	/// Adds count to the enum-keyed tally, creating the table when it is null and the entry when
	/// the rarity is new.
	/// </summary>
	public void getcollectetcardsrarity(CustomEnum.rarity rarity, int count){
		if(collectetcardsrarity == null){
			collectetcardsrarity = new Hashtable ();
		}
		if (collectetcardsrarity.ContainsKey (rarity)) {
			int temp = (int)collectetcardsrarity [rarity];
			collectetcardsrarity [rarity] = temp + count;
		} else {
			collectetcardsrarity.Add (rarity, count);
		}
	}

	public int getcollectetcardsbyrarity(CustomEnum.rarity rarity){
		if(collectetcardsrarity == null){
			collectetcardsrarity = new Hashtable ();
		}
		if(collectetcardsrarity.ContainsKey(rarity)){
			return (int)collectetcardsrarity [rarity];
		}
		return 0;
	}

	public void openChest(int id){
		if (openchest.ContainsKey (id)) {
			int temp = (int)openchest [id];
			openchest [id] = temp + 1;
		} else {
			openchest.Add (id, 1);
		}
	}

	public Cardcounter get_cardcounter_by_id(int card_id){
		if (cards.ContainsKey (card_id)) {
			return (Cardcounter)cards[card_id];
		} else {
			return null;
		}
	}

	public bool have_card_by_id(int card_id){
		if (cards.ContainsKey (card_id)) {
			return true;
		} else {
			return false;
		}
	}

	public int get_current_arena_id(){
		return current_arena_id;
	}

	public void getnextArena(){
		current_arena_id++;
	}

	/// <summary>
	/// Gold and crowns are checked separately. For example, a price of 50 gold and 0 crowns with
	/// 100 gold gives true, and 0 gold and 5 crowns needs 5 crowns. Both zero is free and true. A
	/// price with no positive part that is not both zero, such as -1 and 0, returns false.
	/// </summary>
	public bool canbuy(int gold, int crown){
		bool b = false;
		if(gold >0){
			if (this.gold >= gold) {
				b= true;
			}
		}
		if(crown > 0){
			b= this.crown >= crown && (gold <= 0 || this.gold >= gold);
		}
		if(crown == 0 && gold == 0){
			b=true;
		}
		return b;
	}

	/// <summary>
	/// Each currency is deducted only if it is affordable on its own, so a price not cleared by
	/// canbuy can take one currency and leave the other.
	/// </summary>
	public void buy(int gold, int crown){
		if (this.gold >= gold) {
			this.gold -= gold;
		}
		if (this.crown >= crown) {
			this.crown -= crown;
		}
	}

	public void getgold(int value){
		gold += value;
		// A sum past int.MaxValue wraps to a negative number, which is then replaced by a fixed
		// large value.
		if (gold < 0) {
			gold = 1999999999;
		}
		all_collected_gold += value;
	}
	public void getcrown(int value){
		crown += value;
		all_collected_crowns += value;
	}
	public bool getexp(int value){
		currentexp+=value;
		// Each level needs level*100 exp. At level 999 no further level-up happens and exp simply
		// keeps growing.
		if (currentexp >= showlevel() * 100 && showlevel() < 999) {
			currentexp-= showlevel() * 100;
			// goLevelUp calls getexp(0), so a large gain cascades. At level 3 with 250 exp,
			// gaining 500 makes 750, which drops to 450 at level 4 and then to 50 at level 5.
			goLevelUp();
			return true;
		}
		return false;
	}
	public int showexp(){
		return currentexp;
	}
	public void goLevelUp(){
		currentlevel++;
		getexp (0);
	}
	public int showlevel(){
		// Clamps the stored level to 999 whenever it is read.
		if (currentlevel > 999) {
			currentlevel = 999;
		}
		return currentlevel;
	}

	public void setArenaNull(){
		current_arena_id = 1;
	}


	public void getFreechest(int chestid){
		if (gratischest == null) {
			gratischest = new Hashtable ();
		}
		if (gratischest.ContainsKey (chestid)) {
			int i = (int)gratischest [chestid];
			i++;
			gratischest [chestid] = i;

		} else {
			gratischest.Add (chestid, 1);
		}
		countFreechestRewards++;
	}

	/// <summary>
	/// Returns true only for a positive count. The count can drop below zero, because openFreechest
	/// does not stop at zero.
	/// </summary>
	public bool haveFreeChest(int chestid){
		if (gratischest == null) {
			gratischest = new Hashtable ();
		}
		if (gratischest.ContainsKey (chestid)) {
			int i = (int)gratischest [chestid];
			if (i > 0) {
				return true;
			}
		} else {

			return false;
		}
		return false;
	}

	public void openFreechest(int chestid){
		if (gratischest == null) {
			gratischest = new Hashtable ();
		}
		// Only a known chest id is decremented; an unknown id is ignored.
		if (gratischest.ContainsKey (chestid)) {
			int i = (int)gratischest [chestid];
			i--;
			gratischest [chestid] = i;
		}
	}

	public int getOpenChestCount(int chestid){
		int count = 0;
		if (openchest.ContainsKey(chestid)) {
			count = (int)openchest[chestid];
		}
		return count;
	}

	public void getAchievement(){
		countObtainedAchievements++;
	}

	public void showAd(){
		showedAds++;
	}

	public double getFreeChestTimestamp(){
		// Zero means unset. The first read stores the current time from FreeChestController, and
		// later reads return that stored value.
		if (lastFreeChestTimestamp == 0) {
			lastFreeChestTimestamp = FreeChestController.getCurrenttimestamp();
		}
		return lastFreeChestTimestamp;
	}



	//hier die logik fürs prestige
	public void goPrestige(){
		// Resets cards, free chests, arena, currencies, level and exp. The collected-card tallies,
		// opened-chest counts, lifetime gold and crown totals and the other counters survive.
		prestige++;
		cards = new Hashtable ();
		gratischest = new Hashtable ();
		current_arena_id = 1;
		gold = 0;
		crown = 0;
		currentlevel = 1;
		currentexp = 0;
		isPrestige = true;
	}

	public double prestigeBonusExp(){
		// Each prestige adds 20 percent, so prestige 3 gives 1.6.
		return 1 + prestige * 0.2;
	}
}
