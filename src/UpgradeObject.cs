/// <summary>
/// What the next level of a card costs.
/// </summary>
public class UpgradeObject
{
	public int kartengebrauch;
}
