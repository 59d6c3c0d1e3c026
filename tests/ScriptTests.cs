/*
 * Drives a Scene through Click commands and checks the state line, PlayerPrefs and the components
 * the scripts leave. Each test gets a fresh Scene after PlayerPrefs and the level are reset, and
 * because those and the GameObject list are static, the tests run one at a time.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ScriptTests
{
	readonly Scene scene;

	public ScriptTests ()
	{
		// Cleared before the Scene is built, so its Start calls see no values left by an earlier
		// test.
		PlayerPrefs.DeleteAll ();
		Application.loadedLevel = 0;
		scene = new Scene ();
	}

	[Fact]
	public void Menus ()
	{
		Assert.StartsWith ("menus: Start | level 0", scene.Click (""));
		Assert.StartsWith ("menus: Shop | level 0", scene.Click ("shop"));
		Assert.StartsWith ("menus: Shop,Loading | level 1", scene.Click ("play"));
	}

	[Fact]
	public void ShopStart ()
	{
		Assert.Contains ("Balance: $0 |  /  /  | buy hidden", scene.Click (""));
		PlayerPrefs.SetInt ("Balance", 700);
		PlayerPrefs.SetInt ("Car1Buyed", 0);
		PlayerPrefs.SetInt ("Car2Buyed", 1);
		scene.shop.drop = true;
		// Start is sent again so the shop picks up the prefs and the drop flag set above.
		scene.shopMenu.SendMessage ("Start");
		Assert.Equal ((1, 0), (PlayerPrefs.GetInt ("Car1Buyed"), PlayerPrefs.GetInt ("Car2Buyed")));
		Assert.Equal ("Balance: $700", scene.shop.lblBalance.text);
	}

	[Fact]
	public void Select ()
	{
		scene.Click ("money");
		// Money adds 400, as the Money test shows going from 100 to 500, so Car2 at 300 can be
		// bought and Car3 at 600 cannot.
		Assert.Contains ("Car 2 / A fast car / 300 | buy shown | car 0", scene.Click ("select Car2"));
		Assert.Contains ("/ 600 | buy hidden | car 0", scene.Click ("select Car3"));
		Assert.Equal (scene.shop.unselectedColor, GameObject.Find ("Car2").GetComponent<Image> ().color);
		Assert.Equal (scene.shop.selectedColor, GameObject.Find ("Car3").GetComponent<Image> ().color);
		PlayerPrefs.SetInt ("Car3Buyed", 1);
		Assert.Contains ("/ Buyed | buy hidden | car 2", scene.Click ("select Car3"));
	}

	[Fact]
	public void Buy ()
	{
		scene.Click ("money");
		scene.Click ("select Car2");
		// 400 minus Car2's 300 leaves 100, and car 1 is Car2's index.
		Assert.Contains ("Balance: $100 | Car 2 / A fast car / Buyed | buy hidden | car 1", scene.Click ("buy"));
	}

	[Fact]
	public void Money ()
	{
		PlayerPrefs.SetInt ("Balance", 100);
		Assert.Contains ("Balance: $500", scene.Click ("money"));
	}

	[Fact]
	public void Missile ()
	{
		scene.Click ("fire 30 0 -30");
		Assert.False (scene.missile.gameObject);
		Assert.InRange (Vector3.Distance (new (30, 0, -30), GameObject.Find ("Explosion(Clone)").transform.position), 0, 1);
		// A fresh Scene is needed because the first missile is destroyed, and its explosion is the
		// newest one by that name.
		Assert.Contains ("<0, 0, 299.9", new Scene ().Click ("fire 0 0 1000"));
	}

	[Fact]
	public void Wings ()
	{
		scene.Click ("wings on");
		Assert.True (scene.wings.anim.GetBool ("On") && !scene.wings.anim.GetBool ("Off"));
		scene.Click ("wings off");
		Assert.True (scene.wings.anim.GetBool ("Off") && !scene.wings.anim.GetBool ("On"));
	}

	[Fact]
	public void Building ()
	{
		Assert.EndsWith ("direction 1", scene.Click ("rotate"));
		Assert.EndsWith ("direction 0", scene.Click ("rotate"));
	}
}
