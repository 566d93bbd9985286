/*
 * Runs the gameplay screen. The pause, resume, home and replay buttons switch between the pause
 * menu and the play buttons and set the global time scale. The two dodge buttons make the opponent
 * dodge, then draw a random outcome for the player's animation, and one outcome in five swings the
 * ring for a second. The moveLeft and moveRight flags link the buttons to Update, which turns the
 * ring, and StopRingRotation, run by Invoke, clears them along with the shared player-dodging
 * flag.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {

	public GameObject pauseMenu;
	public GameObject gamePlayButtons;
	
	public GameObject playerGB;
	public GameObject opponentGB;
	
	
	public GameObject ring;
	
	private Vector3 factorToRotate;
	
	Vector3  axis =  new Vector3(0, 0, 1);
	float anglePerUpdate = 5;
	
	
	/// <summary>
	/// Set by the dodge buttons, read every frame by Update, and cleared by StopRingRotation.
	/// </summary>
	private bool moveLeft;
	private bool moveRight;
	
	// Use this for initialization
	void Start () {
		
		factorToRotate = new Vector3(0,5,0);
		StartSetting ();
	}
	
	void StartSetting()
	{
		pauseMenu.SetActive (false);
		gamePlayButtons.SetActive (true);
		// Restoring a time scale of 1 is what lets Resume undo a pause.
		Time.timeScale = 1;
		
	}
	
	
	public void ButtonPressed_Pause()
	{
		// A time scale of zero stops scaled time, and with it the Invoke timers this class uses.
		Time.timeScale =0;
		AdsManager.ShowAdmobInterstitial ();
		
		
		pauseMenu.SetActive (true);
		gamePlayButtons.SetActive (false);
	}
	
	public void ButtonPressed_Home()
	{
		// Time.timeScale is global and survives scene loads, so it is reset here so the main menu
		// doesn't start frozen.
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}
	
	public void ButtonPressed_Replay()
	{
		// The time scale isn't reset here; Start calls StartSetting in the reloaded scene, which
		// sets it back to 1.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void ButtonPressed_Resume()
	{
		StartSetting ();
	}
	
	
	void Update()
	{  
		
		if (moveLeft) {
			
			// Turns the ring 0.1 degree per frame, and the sign of the z axis sets the direction,
			// so one second at 60 frames per second turns it about 6 degrees.
			ring.transform.Rotate(new Vector3(0,0,0.01f),0.1f);
		}
		
		
		if (moveRight) {
			ring.transform.Rotate(new Vector3(0,0,-0.01f),0.1f);
		}
	}
	
	private void StopRingRotation(){
		moveLeft = false; moveRight = false;
		LevelManagerGamePlay.isPlayerDodging = false;
	}
	
	
	public void ButtonPressedMoveCameraLeft()
	{
		
		if (playerGB == null) {
			
			playerGB = GameObject.FindGameObjectWithTag ("Player");
		}
		
		
		OpponentAnimtionController_GP.isOpponentDodging = true;
		GameObject.FindGameObjectWithTag ("Opponent").GetComponent <OpponentAnimtionController_GP>().OpponentDodging();
		
		
		LevelManagerGamePlay.isPlayerDodging = true;
		// Whatever the draw, StopRingRotation clears the flag a second later.
		Invoke("StopRingRotation",1f);
		
		// With int bounds the maximum is excluded, so values are 0 to 4. A 0 does nothing, 2 to 4
		// (three chances in five) play codes 0 then 25 with the receiver optional, and 1 plays 39
		// and spins the ring.
		int decision = Random.Range(0,5);

		
		if(decision==2)
		{
			playerGB.SendMessage("PlayAttackingModeAnimations",0,SendMessageOptions.DontRequireReceiver);
			playerGB.SendMessage("PlayAttackingModeAnimations",25,SendMessageOptions.DontRequireReceiver);
		}
		
		if(decision==3)
		{
			playerGB.SendMessage("PlayAttackingModeAnimations",0,SendMessageOptions.DontRequireReceiver);
			playerGB.SendMessage("PlayAttackingModeAnimations",25,SendMessageOptions.DontRequireReceiver);
		}
		
		if(decision==4)
		{
			playerGB.SendMessage("PlayAttackingModeAnimations",0,SendMessageOptions.DontRequireReceiver);
			playerGB.SendMessage("PlayAttackingModeAnimations",25,SendMessageOptions.DontRequireReceiver);
		}
		
		if(decision==1)
		{
			playerGB.SendMessage("PlayAttackingModeAnimations", 39);
			moveLeft = true;
			// Cancelling removes every pending StopRingRotation, including ones from earlier
			// presses, so the ring spins a full second counted from this press.
			CancelInvoke("StopRingRotation");
			Invoke("StopRingRotation",1f);
		}			
		
	}
	
	public void ButtonPressedMoveCameraRight()
	{
		
		if (playerGB == null) {
			
			playerGB = GameObject.FindGameObjectWithTag ("Player");
		}
		
		
		OpponentAnimtionController_GP.isOpponentDodging = true;
		GameObject.FindGameObjectWithTag ("Opponent").GetComponent <OpponentAnimtionController_GP>().OpponentDodging();
		
		
		// Same draw as the left button, but a 1 plays 40 and turns the ring the other way. Only
		// that case schedules StopRingRotation here.
		int decision = Random.Range(0,5);
		
		
		
		if(decision==2)
		{
			playerGB.SendMessage("PlayAttackingModeAnimations",0,SendMessageOptions.DontRequireReceiver);
			playerGB.SendMessage("PlayAttackingModeAnimations",25,SendMessageOptions.DontRequireReceiver);
		}
		
		if(decision==3)
		{
			playerGB.SendMessage("PlayAttackingModeAnimations",0,SendMessageOptions.DontRequireReceiver);
			playerGB.SendMessage("PlayAttackingModeAnimations",25,SendMessageOptions.DontRequireReceiver);
		}
		
		if(decision==4)
		{
			playerGB.SendMessage("PlayAttackingModeAnimations",0,SendMessageOptions.DontRequireReceiver);
			playerGB.SendMessage("PlayAttackingModeAnimations",25,SendMessageOptions.DontRequireReceiver);
		}
		
		if(decision==1)
		{
			playerGB.SendMessage("PlayAttackingModeAnimations", 40);
			moveRight = true;
			CancelInvoke("StopRingRotation");
			Invoke("StopRingRotation",1f);
		}		
		
	}
	
	
	
	
}
