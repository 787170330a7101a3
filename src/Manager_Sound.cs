/*
 * Each call plays one clip. Chest sounds are picked by chest id and card sounds by the rarity's
 * int value, so both arrays must cover those ranges.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds through one AudioSource.
/// </summary>
public class Manager_Sound : MonoBehaviour
{
	public AudioSource audiosource;
	public AudioClip[] chestsounds;
	public AudioClip[] cardsounds;
	public AudioClip goldsound;

	public void openChest (int chest_id)
	{
		audiosource.PlayOneShot (chestsounds [chest_id]);
	}

	public void getCardsound (CustomEnum.rarity rarity)
	{
		audiosource.PlayOneShot (cardsounds [(int)rarity]);
	}

	public void getGoldsound ()
	{
		audiosource.PlayOneShot (goldsound);
	}
}
