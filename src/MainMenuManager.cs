/*
 * Handles the main menu. It saves the sound on/off choice in the Sound_State preference, which
 * HelpPopUp also reads, and applies it to the camera's audio volume and the button sprite. It
 * swaps the menu buttons with an exit prompt or the help popup, shows or hides the banner ad, and
 * loads scenes or opens outside pages.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {



	public UISprite soundBtn;

	public GameObject buttons_MainMenu;
	public GameObject buttons_Exit;
	
	public GameObject popUps_Help;

	
	/// <summary>
	/// Used as the default on the first run; 1 means sound on and 0 means off.
	/// </summary>
	int soundState = 1;

	void Update () {
		
		// GetKey stays true on every frame the key is held, so this runs again each of those
		// frames.
		if( Input.GetKey(KeyCode.Escape) )
		{	
			AdsManager.HideBanner ();
			buttons_Exit.SetActive(true);
			
			
			buttons_MainMenu.SetActive(false);
		}
		
		
	}
	
	void Start () {
		if (!PlayerPrefs.HasKey ("Sound_State")) 
		{
			PlayerPrefs.SetInt ("Sound_State",soundState);
		}
		
		soundState = PlayerPrefs.GetInt ("Sound_State",1);
		
	
		
		// A stored value other than 0 or 1 leaves the sprite and the volume as the scene set them.
		if (soundState == 0) 
		{
			soundBtn.spriteName = "Sound";
		
			Camera.main.GetComponent<AudioSource>().volume =0;
		}
		else if (soundState == 1) 
		{
			soundBtn.spriteName = "SoundHover";
			
	

			
		
	Camera.main.GetComponent<AudioSource>().volume =1;
		
			
		}
		
		
		
		
		
		
	}

	public void MainMenu_ButtonPressed_Start()
	{
                    Application.LoadLevel("CustomShop");
	}

	public void MainMenu_ButtonPressed_Sound()
	{
		ToggleSound ();
	}


	public void TryThis()
	{
		AdsManager.ShowBanner ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.animal.hunt.jungle.sniper");
	}

	public void Yes()
	{
	
		Application.Quit ();
	}

	public void No()
	{
	
		
		// Shows the banner again, which Escape hid when it opened the exit prompt.
		AdsManager.ShowBanner ();
		buttons_Exit.SetActive (false);
		buttons_MainMenu.SetActive (true);
	}


	void ToggleSound ()
	{
		

		// Reads the stored value, not the field. For example, a stored 1 sets the sprite to
		// "Sound" and the volume to 0, then saves 0. Any value other than 0 or 1 is written back
		// unchanged.
		soundState = PlayerPrefs.GetInt ("Sound_State",1);



		if (soundState == 1) {
			soundBtn.spriteName = "Sound";

			Camera.main.GetComponent<AudioSource>().volume =0;
			soundState =0;
		} else if (soundState == 0) {
			soundBtn.spriteName = "SoundHover";

	
			
		
			Camera.main.GetComponent<AudioSource>().volume =1;
			soundState =1;
		}
		PlayerPrefs.SetInt ("Sound_State",soundState);
	}


	void MainMenu_ButtonPressed_Credits()
	{
	}

	public void MainMenu_ButtonPressed_Help()
	{
		// Help and Back swap the same two objects in opposite directions.
		buttons_MainMenu.SetActive(false);
		
		popUps_Help.SetActive (true);
	}

	public void ButtonPressed_MainMenu_Back()
	{
		buttons_MainMenu.SetActive(true);
		popUps_Help.SetActive (false);
		
		
		
	}


	void MainMenu_ButtonPressed_RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=com.examplestudio.smart.boxing");
	}

	void MainMenu_ButtonPressed_Facebook()
	{
		Application.OpenURL("https://www.facebook.com/pages/ExampleStudio/1000000000000000");
	}
	void MainMenu_ButtonPressed_Quit()
	{
		
	}

}
