/// <summary>
/// A chest: what it costs, the exp it gives and what it holds.
/// </summary>
public class Chest
{
	int kostengold;
	int kostenkrone;
	int expcount;
	public int gold;
	public int crown;
	public int cardstacks;
	public int cardsperstack;

	public Chest (int kostengold, int kostenkrone, int expcount, int gold, int crown, int cardstacks, int cardsperstack)
	{
		this.kostengold = kostengold;
		this.kostenkrone = kostenkrone;
		this.expcount = expcount;
		this.gold = gold;
		this.crown = crown;
		this.cardstacks = cardstacks;
		this.cardsperstack = cardsperstack;
	}

	public int getKostengold ()
	{
		return kostengold;
	}

	public int getKostenkrone ()
	{
		return kostenkrone;
	}

	public int get_expcount ()
	{
		return expcount;
	}
}
