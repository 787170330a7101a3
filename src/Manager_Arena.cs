using System.Collections;

/// <summary>
/// The chests by id: 0 is free, 1 costs gold, 2 costs crowns.
/// </summary>
public class Manager_Arena
{
	Hashtable chests = new Hashtable () {
		{0, new Chest (0, 0, 10, 20, 0, 3, 1)},
		{1, new Chest (500, 0, 50, 200, 1, 4, 3)},
		{2, new Chest (0, 20, 200, 1000, 5, 5, 10)}
	};

	/// <summary>
	/// An id that is not held returns null.
	/// </summary>
	public Chest getChest (int id)
	{
		return (Chest)chests [id];
	}
}
