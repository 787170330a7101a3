/// <summary>
/// Blocks the player's input while an animation runs.
/// </summary>
public static class Global
{
	static bool blockinput;

	public static bool canInput ()
	{
		return !blockinput;
	}

	public static void set_blockinput (bool block)
	{
		blockinput = block;
	}
}
