/// <summary>
/// Card rarities, whose int values index arrays in Gamedaten and Manager_Sound, and the two gift
/// types.
/// </summary>
public class CustomEnum
{
	public enum rarity
	{
		normal,
		rare,
		epic,
		legendary
	}

	public enum gifttype
	{
		gold,
		crown
	}
}
