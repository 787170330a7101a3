/*
 * Built by Cards_Chooser: the gold, crowns and card stacks one chest gives.
 */
using System.Collections.Generic;

public class Chest_Reward
{
	public int gold;
	public int crown;
	public List<Cardcounter> cards = new List<Cardcounter> ();
}
