/*
 * Runs the practice screen's pause menu and relays each move button to the player object through
 * SendMessage. Pausing sets Time.timeScale to 0, which also stops Invoke-based timers.
 * StartSetting sets it back to 1 on resume and at every scene start.
 */
using UnityEngine;

public class PracticeModeController : MonoBehaviour 
{
	public GameObject pauseMenu;
	public GameObject gamePlayButtons;

	public GameObject playerGB;

	void Start () 
	{
		StartSetting();
	}

	void StartSetting()
	{
		pauseMenu.SetActive(false);
		gamePlayButtons.SetActive(true);
		// Time.timeScale persists across scene loads. Because Start runs this, a scene reloaded by
		// Replay while paused still starts at normal speed.
		Time.timeScale = 1;
	}

	public void ButtonPressed_Pause()
	{
		Time.timeScale = 0;
		AdsManager.ShowAdmobInterstitial();
		pauseMenu.SetActive(true);
		gamePlayButtons.SetActive(false);
	}

	public void ButtonPressed_Home()
	{
		// Restored before leaving because timeScale is global and would otherwise carry a pause
		// into the main menu.
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}
	
	public void ButtonPressed_Replay()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public void ButtonPressed_Resume()
	{
		StartSetting();
	}

	public void DownCutLeft()
	{
		// Without SendMessageOptions, SendMessage requires a receiver. A component on playerGB
		// must implement this method, or Unity logs an error.
		playerGB.SendMessage("DownCutLeftButtonPressed");
	}

	public void DownCutRight()
	{
		playerGB.SendMessage("DownCutRightButtonPressed");
	}

	public void KneeKickLeft()
	{
		playerGB.SendMessage("KneeKickLeftButtonPressed");
	}

	public void KneeKickRight()
	{
		playerGB.SendMessage("KneeKickRightButtonPressed");
	}

	public void BellyHit()
	{
		playerGB.SendMessage("BellyHitButtonPressed");
	}

	public void FacePunchLeft()
	{
		playerGB.SendMessage("FacePunchLeftButtonPressed");
	}

	public void FacePunchRight()
	{
		playerGB.SendMessage("FacePunchRightButtonPressed");
	}

	public void Ribs()
	{
		playerGB.SendMessage("RibsButtonPressed");
	}

	public void ComboPunch()
	{
		playerGB.SendMessage("ComboPunchButtonPressed");
		Debug.Log("Combo Punch !");
	}
}
