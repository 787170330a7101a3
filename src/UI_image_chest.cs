/*
 * References to the chest view's image, its cost object and its card counter.
 */
using SVGImporter;
using UnityEngine;
using UnityEngine.UI;

public class UI_image_chest : MonoBehaviour
{
	public SVGImage image_chest;
	public GameObject gameobject_chest_cost;
	public Text text_cardcounter;
	public GameObject object_cardcounter;
}
