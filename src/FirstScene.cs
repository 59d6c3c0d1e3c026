/*
 * Shows one of three menus at a time and loads scene index 1 when the game starts.
 */
using UnityEngine;

public class FirstScene : MonoBehaviour 
{
	public GameObject startMenu;
	public GameObject shopMenu;
	public GameObject loadingMenu;
		
	void Start () 
	{
		loadingMenu.SetActive(false);
		shopMenu.SetActive(false);
		startMenu.SetActive(true);
	}
	
	void Update () 
	{
	
	}
	
	public void Shop()
	{
		loadingMenu.SetActive(false);
		shopMenu.SetActive(true);
		startMenu.SetActive(false);
	}
	
	public void StartGame()
	{
		// Other menus are left as they are.
		loadingMenu.SetActive(true);
		
		Application.LoadLevel(1);
	}
}
