public class FreeChestController
{
	/// <summary>
	/// The current Unix time in seconds.
	/// </summary>
	public static double getCurrenttimestamp ()
	{
		return System.DateTimeOffset.UtcNow.ToUnixTimeSeconds ();
	}
}
