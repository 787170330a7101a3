/// <summary>
/// A stack of one card: in a chest's reward, and in the player's collection with its level.
/// </summary>
[System.Serializable]
public class Cardcounter
{
	public int card_id;
	public int count;
	public int level = 1;

	public void add_cards (int count)
	{
		this.count += count;
	}
}
