/*
 * Checks Player's bookkeeping without any scene: paying with gold and crowns, pinning gold,
 * level-ups, free chests, the card collection and prestige, plus the message catalog's lookup.
 * Each test builds its own Player, so they share no state.
 */
using Xunit;

public class PlayerTests
{
	[Fact]
	public void BuyingTakesGoldOrCrownsOnlyWhenThereAreEnough ()
	{
		// canbuy accepts exact amounts, so 100 gold covers 100 but not 101, and a price of 0 gold
		// and 0 crowns passes.
		Player player = new Player { gold = 100, crown = 5 };
		Assert.True (player.canbuy (100, 0));
		Assert.False (player.canbuy (101, 0));
		Assert.True (player.canbuy (0, 5));
		Assert.False (player.canbuy (0, 6));
		Assert.True (player.canbuy (0, 0));
		player.buy (60, 5);
		Assert.Equal (40, player.gold);
		Assert.Equal (0, player.crown);
		// A purchase above the balance is ignored and does not drive gold negative: 40 stays 40.
		player.buy (50, 0);
		Assert.Equal (40, player.gold);
	}

	[Fact]
	public void GoldPastTheIntRangeIsPinned ()
	{
		// int.MaxValue - 1 plus 10 would overflow; getgold pins the result at 1999999999, which is
		// below int.MaxValue.
		Player player = new Player { gold = int.MaxValue - 1 };
		player.getgold (10);
		Assert.Equal (1999999999, player.gold);
	}

	[Fact]
	public void ExpRaisesTheLevelAtLevelTimesHundredOnceOrSeveralTimes ()
	{
		Player player = new Player ();
		// Level 1 needs 1 * 100 exp: 99 doesn't level up, and the 100th point does, leaving 0.
		// Given 350 at once, 100 goes to reach level 2 and 200 to reach level 3, which leaves 50.
		Assert.False (player.getexp (99));
		Assert.True (player.getexp (1));
		Assert.Equal (2, player.showlevel ());
		Assert.Equal (0, player.showexp ());
		player = new Player ();
		Assert.True (player.getexp (350));
		Assert.Equal (3, player.showlevel ());
		Assert.Equal (50, player.showexp ());
	}

	[Fact]
	public void FreeChestsAreGrantedCheckedAndOpenedByChestId ()
	{
		Player player = new Player ();
		Assert.False (player.haveFreeChest (0));
		// Granting the same chest twice stacks, so it takes two opens to use it up. Opening chest
		// 1, which was never granted, adds no entry and doesn't count.
		player.getFreechest (0);
		player.getFreechest (0);
		Assert.True (player.haveFreeChest (0));
		Assert.False (player.haveFreeChest (1));
		player.openFreechest (0);
		player.openFreechest (1);
		Assert.True (player.haveFreeChest (0));
		player.openFreechest (0);
		Assert.False (player.haveFreeChest (0));
		Assert.False (player.gratischest.ContainsKey (1));
		Assert.Equal (2, player.countFreechestRewards);
	}

	[Fact]
	public void CardsAreCollectedByIdAndCountedByRarity ()
	{
		Player player = new Player ();
		player.add_cards (new Cardcounter { card_id = 0, count = 3 });
		// A second counter for the same id adds to the stack, 3 + 2 = 5. The normal total of 9 (5
		// + 4) shows that cards 0 and 1 are both normal.
		player.add_cards (new Cardcounter { card_id = 0, count = 2 });
		player.add_cards (new Cardcounter { card_id = 1, count = 4 });
		Assert.Equal (5, player.get_cardcounter_by_id (0).count);
		Assert.Null (player.get_cardcounter_by_id (2));
		Assert.Equal (9, player.getcollectetcardsbyrarity (CustomEnum.rarity.normal));
		Assert.Equal (0, player.getcollectetcardsbyrarity (CustomEnum.rarity.epic));
	}

	[Fact]
	public void PrestigeResetsTheGameKeepsTheTotalsAndRaisesTheExpBonus ()
	{
		Player player = new Player { crown = 3 };
		player.getgold (500);
		player.getexp (100);
		player.add_cards (new Cardcounter { card_id = 2, count = 1 });
		player.getFreechest (0);
		// Prestige clears gold, crowns, level, cards and free chests. all_collected_gold still
		// holds 500, and the rarity count still finds the rare card although cards is empty, so it
		// does not read from cards alone.
		player.goPrestige ();
		Assert.Equal (0, player.gold);
		Assert.Equal (0, player.crown);
		Assert.Equal (1, player.showlevel ());
		Assert.Empty (player.cards);
		Assert.False (player.haveFreeChest (0));
		Assert.Equal (500, player.all_collected_gold);
		Assert.Equal (1, player.getcollectetcardsbyrarity (CustomEnum.rarity.rare));
		Assert.Equal (1.2, player.prestigeBonusExp (), 6);
	}

	[Fact]
	public void MessageCodesGetTheirTextAndAnUnlistedCodeTheFallback ()
	{
		// Any code missing from the catalog, such as 12345, falls back to the generic error text.
		Assert.Equal ("Gift Confirmed", OnlineMessageCatalog.getMessage (120));
		Assert.Equal ("Undefine Error", OnlineMessageCatalog.getMessage (12345));
	}
}
