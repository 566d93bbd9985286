/*
 * Hides the loading screen, shows it after a delay set in the inspector, and loads the main menu
 * three seconds later.
 */
using UnityEngine;

public class LoadMainMenu : MonoBehaviour {

	public int timeDelayedToLoadMainMenu;
	public GameObject loadingScreen;
	
	// Use this for initialization
	void Start () {
		
		loadingScreen.SetActive(false);
		
		Invoke("LoadingScreenDisplay",timeDelayedToLoadMainMenu);
		
	}
	
	void LoadingScreenDisplay()
	{
		loadingScreen.SetActive(true);
		Invoke("LoadingMainMenu",3);
	}
	
	void LoadingMainMenu()
	{
		Application.LoadLevel("MainMenu");
	}
	
	void ButtonPressed_Skip()
	{
		// Skip drops the pending timer and shows the screen at once.
		CancelInvoke ("LoadingScreenDisplay");
		LoadingScreenDisplay ();
	}
}
