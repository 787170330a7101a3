/*
 * A card's fixed data, held in Gamedaten.allCards under its id. Its sprite is a blank one named
 * after the card, and get_image returns that sprite whatever big is.
 */
using UnityEngine;

public class Karte
{
	int id;
	string name;
	CustomEnum.rarity rarity;
	int cost;
	Sprite image;

	public Karte (int id, string name, CustomEnum.rarity rarity, int cost)
	{
		this.id = id;
		this.name = name;
		this.rarity = rarity;
		this.cost = cost;
		image = new Sprite ();
		image.name = name;
	}

	public int get_id ()
	{
		return id;
	}

	public string get_name ()
	{
		return name;
	}

	public CustomEnum.rarity get_rarity ()
	{
		return rarity;
	}

	public string get_cost ()
	{
		return cost.ToString ();
	}

	public Sprite get_image (bool big)
	{
		return image;
	}
}
