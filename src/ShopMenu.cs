/*
 * Runs a shop screen whose balance and ownership live in PlayerPrefs, under "Balance" and each
 * ShopItem id plus "Buyed". Start can reset ownership, marks Car1 owned, clears the detail panel
 * and loads the balance. Selecting an element highlights it, shows its details and enables buying
 * only for unowned items the balance covers. Buy marks the item owned, refreshes the panel through
 * ElementSelected, then deducts the price.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopMenu : MonoBehaviour
{

	private GameObject selectedItem;
	public Color unselectedColor;
	public Color selectedColor;

	public Text lblBalance;
	public Text lblItemName;
	public Text lblDescription;
	public Text lblPrice;

	public Button btnBuy;

	public int balance;

	public bool drop;

	// Use this for initialization
	void Start ()
	{
		// Runs before the Car1 line, so with drop set every child item is reset to unowned but
		// Car1 still ends owned.
		if (drop) {
			var shopItems = GetComponentsInChildren<ShopItem> ();

			for(int i = 0; i < shopItems.Length; i++) {
				PlayerPrefs.SetInt (shopItems [i].id + "Buyed", 0);
			}
		}

		PlayerPrefs.SetInt ("Car1Buyed", 1);

		lblItemName.text = string.Empty;
		lblDescription.text = string.Empty;
		lblPrice.text = string.Empty;
		btnBuy.gameObject.SetActive (false);

		balance = PlayerPrefs.GetInt ("Balance");
		if (lblBalance != null) {
			lblBalance.text = "Balance: $" + balance;
		}

	}

	public void GetMoney() {
		Debug.Log ("Try to show video");
		// Plain assignment replaces any earlier callback rather than adding to it.
		AdsController.Instance ().onVideoFinished = DoGetMoney;
		AdsController.Instance ().TryToShowVideoBanner ();
	}

	public void DoGetMoney() {
		// Re-reads the stored balance so the reward adds to the saved value, e.g. 250 becomes 650.
		balance = PlayerPrefs.GetInt ("Balance");
		balance += 400;
		PlayerPrefs.SetInt ("Balance", balance);
		if (lblBalance != null) {
			lblBalance.text = "Balance: $" + balance;
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void ElementSelected(object data) {
		// Null or non-GameObject data returns here and leaves the current selection unchanged.
		if (!(data is GameObject))
			return;
		
		var item = data as GameObject;

		if (selectedItem != null) {
			var selectedItemImage = selectedItem.GetComponent<Image> ();
			if (selectedItemImage != null) {
				selectedItemImage.color = unselectedColor;
			}
		}

		if (item != null) {
			var itemImage = item.GetComponent<Image> ();
			if (itemImage != null) {
				itemImage.color = selectedColor;
			}
		}

		selectedItem = item;

		if (selectedItem != null) {
			var shopItem = selectedItem.GetComponent<ShopItem> ();
			if (shopItem != null) {
				lblItemName.text = shopItem.itemName;
				lblDescription.text = shopItem.description;
				if (PlayerPrefs.GetInt (shopItem.id + "Buyed", 0) == 1) {
					lblPrice.text = "Buyed";
					btnBuy.gameObject.SetActive (false);
				} else {
					lblPrice.text = shopItem.price.ToString ();
					// An equal price still enables buying: price 500 with balance 500 shows the
					// button.
					if (shopItem.price <= balance) {
						btnBuy.gameObject.SetActive (true);
					} else {
						btnBuy.gameObject.SetActive (false);
					}
				}
			} else {
				lblItemName.text = string.Empty;
				lblDescription.text = string.Empty;
				lblPrice.text = string.Empty;
				btnBuy.gameObject.SetActive (false);
			}

			// Unowned items write back the current SelectedCar unchanged, so only owned items with
			// a SelectableElement switch the car.
			int selectedCar = PlayerPrefs.GetInt ("SelectedCar", 0);

			if (shopItem != null && PlayerPrefs.GetInt (shopItem.id + "Buyed", 0) == 1) {
				if (item.GetComponent<SelectableElement> () != null) {
					selectedCar = item.GetComponent<SelectableElement> ().index;
				}
			}

			PlayerPrefs.SetInt ("SelectedCar", selectedCar);
		}
	}

	public void Buy() {
		if (selectedItem == null)
			return;

		var shopItem = selectedItem.GetComponent<ShopItem> ();

		if (shopItem == null)
			return;

		PlayerPrefs.SetInt (shopItem.id + "Buyed", 1);

		// Runs after the owned flag is set, so the panel shows "Buyed" and hides the button.
		ElementSelected (selectedItem);

		balance = PlayerPrefs.GetInt ("Balance");
		// Balance 1000 and price 300 saves 700.
		balance -= shopItem.price;
		PlayerPrefs.SetInt ("Balance", balance);
		if (lblBalance != null) {
			lblBalance.text = "Balance: $" + balance;
		}
	}
}
