/*
 * Holds one shop entry's id, name, description and price, as Program fills them.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{
	public string id;
	public string itemName;
	public string description;
	public int price;
}
