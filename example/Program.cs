// Does the engine's part: builds the scene that the scripts expect and calls them as the engine would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var scene = new Scene ();
// Each input line is one command, and the loop stops at end of input, when ReadLine gives null.
for (string click; (click = Console.ReadLine ()) != null;)
	Console.WriteLine (scene.Click (click));

/// <summary>
/// Since GameObject.Find searches a static list and returns the newest match, a second Scene's
/// objects hide those of the first.
/// </summary>
public class Scene
{
	public GameObject startMenu = new ("Start"), shopMenu = new ("Shop"), loadingMenu = new ("Loading");
	public FirstScene menu;
	public ShopMenu shop;
	public HomingMissle missile;
	public WingsController wings;
	/// <summary>
	/// Building gets no Start message because the loop at the end of the constructor leaves it out.
	/// </summary>
	public Building building = new GameObject ("Building").AddComponent<Building> ();

	public Scene ()
	{
		menu = new GameObject ("Menu").AddComponent<FirstScene> ();
		menu.startMenu = startMenu;
		menu.shopMenu = shopMenu;
		menu.loadingMenu = loadingMenu;

		shop = shopMenu.AddComponent<ShopMenu> ();
		shop.lblBalance = Label ();
		shop.lblItemName = Label ();
		shop.lblDescription = Label ();
		shop.lblPrice = Label ();
		shop.btnBuy = new GameObject ("Buy").AddComponent<Button> ();
		shop.unselectedColor = new Color (1, 1, 1);
		shop.selectedColor = new Color (1, 1, 0);
		// Makes Car1 to Car3 as children of the shop menu; each name is also the item id and the
		// word that "select" looks up, and prices are i times 300, giving 0, 300 and 600.
		for (int i = 0; i < 3; i++) {
			var car = new GameObject ("Car" + (i + 1));
			car.transform.SetParent (shopMenu.transform);
			var item = car.AddComponent<ShopItem> ();
			item.id = car.name;
			item.itemName = "Car " + (i + 1);
			item.description = "A fast car";
			item.price = i * 300;
			car.AddComponent<Image> ();
			car.AddComponent<SelectableElement> ().index = i;
		}

		missile = new GameObject ("Missile").AddComponent<HomingMissle> ();
		missile.gameObject.AddComponent<Rigidbody> ();
		missile.speed = 20;
		missile.target = new GameObject ("Target").transform;
		missile.explosionPrefab = new GameObject ("Explosion");

		wings = new GameObject ("Car").AddComponent<WingsController> ();
		wings.anim = wings.gameObject.AddComponent<Animator> ();

		// Start is sent last, so the scripts see every field set above.
		foreach (var script in new MonoBehaviour [] { menu, shop, missile, wings })
			script.gameObject.SendMessage ("Start");
	}

	static Text Label () => new GameObject ("Label").AddComponent<Text> ();

	public string Click (string click)
	{
		var words = click.Split (' ');
		// The first word picks the action; select, wings and fire read more words and throw when
		// those are missing, while an empty or unknown command only reports the state.
		switch (words [0]) {
		case "shop": menu.Shop (); break;
		case "play": menu.StartGame (); break;
		case "select": shop.ElementSelected (GameObject.Find (words [1])); break;
		case "buy": shop.Buy (); break;
		case "money": shop.GetMoney (); break;
		case "wings": if (words [1] == "on") wings.WingsOn (); else wings.WingsOff (); break;
		case "rotate": building.Rotate (); break;
		case "fire": return Fire (new (float.Parse (words [1]), float.Parse (words [2]), float.Parse (words [3])));
		}
		// Menus are listed in the fixed order Start, Shop, Loading, keeping only the active ones.
		return $"menus: {string.Join (",", new [] { startMenu, shopMenu, loadingMenu }.Where (m => m.activeSelf).Select (m => m.name))}"
			+ $" | level {Application.loadedLevel} | {shop.lblBalance.text} | {shop.lblItemName.text} / {shop.lblDescription.text} / {shop.lblPrice.text}"
			+ $" | buy {(shop.btnBuy.gameObject.activeSelf ? "shown" : "hidden")} | car {PlayerPrefs.GetInt ("SelectedCar")}"
			+ $" | wings {(wings.anim.GetBool ("On") ? "on" : "off")} | direction {building.direction}";
	}

	// Frames of 1/60 s until the missile is destroyed; it hits what comes within one unit.
	string Fire (Vector3 target)
	{
		missile.target.position = target;
		Time.deltaTime = 1 / 60f;
		while (missile.gameObject) {
			missile.gameObject.SendMessage ("Update");
			// Stands in for physics: moves the missile by its Rigidbody's velocity, as Update
			// leaves it, times deltaTime.
			missile.transform.position += missile.GetComponent<Rigidbody> ().velocity * Time.deltaTime;
			if (Vector3.Distance (missile.transform.position, target) < 1)
				missile.gameObject.SendMessage ("OnCollisionEnter", new Collision ());
		}
		// The stub's Instantiate names the copy Explosion(Clone), and Find returns the newest
		// object with that name.
		return "explosion at " + GameObject.Find ("Explosion(Clone)").transform.position;
	}
}
