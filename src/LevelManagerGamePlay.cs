/*
 * Runs one fight round. Start spawns the opponent beside the player and starts the opponent's
 * repeating attack, plus a 40-second countdown outside practice mode. Player buttons send attack
 * states to the player and hit reactions to the opponent through SendMessage. Each allowed hit
 * takes 10 from the opponent, and each opponent attack takes 18 from the player. Update watches
 * both healths, ends the round once through the cameraMove latch, requests one interstitial ad,
 * then plays the camera animation and turns the ring.
 */
using UnityEngine;
using System.Collections;

public class LevelManagerGamePlay : MonoBehaviour {

	#region Variables Public

		public GameObject player;
		/// <summary>
		/// The only attack gate that starts true; every button handler also needs
		/// isAttackingMode_Opponent and isPlayerDodging to be false.
		/// </summary>
		public bool isAttackingMode_Player  = true;
		public bool isAttackingMode_Opponent ;
		public bool isPlayerIdle ;
		public bool isOpponentIdle ;
		public UISlider slider_health_Player ;
		public UISlider slider_health_Opponent ;
		public GameObject buttons ;
		public GameObject ring ;
		public GameObject button_ComboPunch ;

		public Camera mainCam ;
	#endregion

	#region Variables private
			GameObject opponent;
			/// <summary>
			/// Both healths start at 100 and drop in fixed steps; Update treats 0 or below as the
			/// end of the round.
			/// </summary>
			int health_Player = 100;
			int health_Opponent = 100;
			/// <summary>
			/// Set on timeout or opponent defeat; once true, OpponentMakeDecisions deals no damage
			/// even if its invoke keeps firing.
			/// </summary>
			bool opponentDied;
			/// <summary>
			/// Latch set by whichever end-of-round branch in Update runs first, so each branch runs
			/// at most once and only one result is shown.
			/// </summary>
			bool cameraMove;


			public UILabel timerLbl;
			/// <summary>
			/// Seconds left. The first tick at 1.4 s shows 39, and the 40th tick, at about 40.4 s,
			/// reaches 0.
			/// </summary>
			int counter = 40;
			public GameObject gameOver;
			public GameObject gameComplete;
			public GameObject replay;
			public bool isPraticeMode;
			/// <summary>
			/// Keeps the interstitial to one request per round, though both end branches try to
			/// show it.
			/// </summary>
			bool adsShown;
	#endregion

	#region Start Function

		void Start () 
		{
			backButtonToMainMenu.SetActive(false);
			replay.SetActive(false);
			gameOver.SetActive(false);
			CreateOpponent();
			// The first opponent attack comes 1 s after start, then one every 4.5 s.
			InvokeRepeating("OpponentMakeDecisions" , 1f , 4.5f) ;
			
			// Practice mode has no countdown: the label is hidden and the back button is available
			// from the start.
			if(!isPraticeMode)
				InvokeRepeating("timer" , 1.4f , 1f) ;
			else
			{
				backButtonToMainMenu.SetActive(true);
				timerLbl.enabled=false;
			}
		}

		void timer()
		{
			counter--;
			timerLbl.text = counter + "";
			// Timeout ends the round as a game over whatever the healths are. It does not set
			// cameraMove, so no camera animation follows.
			if(counter <= 0)
			{
				DisplayHealths();
				CancelInvoke("timer");
				opponentDied = true;
				CancelInvoke("OpponentMakeDecisions");
				opponent.SendMessage("CancelAllinvokesFromThisScript");
				opponent.GetComponent<Animator> ().SetInteger ("OpponentState" , 0);
				buttons.SetActive(false);
				gameOver.SetActive(true);
				replay.SetActive(true);
				backButtonToMainMenu.SetActive(true);
			}
		}

		void endGame()
		{

		}
	#endregion

	#region utility Functions private

		void CreateOpponent()
		{
			// Always spawns OpponentBoxer_1, offset -0.1 on x and +0.2 on z from the player,
			// turned 180 degrees and parented to the ring so it turns with it.
			opponent = Instantiate(Resources.Load("Prefabs/Opponent/OpponentBoxer_1")) as GameObject;
			opponent.transform.localEulerAngles = new Vector3 (0f , 180f , 0f );
			opponent.transform.position = new Vector3 (player.transform.position.x - 0.1f , player.transform.position.y , player.transform.position.z + 0.2f);
			opponent.transform.localScale = new Vector3 (0.62f , 0.62f , 0.62f);
			opponent.transform.parent = ring.transform;
		}

		void DisplayHealths()
		{
			// The sliders take a 0 to 10 scale, so health 64 displays as 6.4.
			slider_health_Player.SendMessage("GetSliderValue" , health_Player / 10f) ;
			slider_health_Opponent.SendMessage("GetSliderValue" , health_Opponent / 10f) ;
		}

		void OpponentMakeDecisions()
		{
			if(!opponentDied)
			{
      // Without braces only the subtraction is skipped in practice mode; the refresh and both
      // messages still run. Health goes 100, 82, 64, 46, 28, 10, -8, so the sixth attack, at 1 + 5
      // × 4.5 = 23.5 s, ends the round.
      if(!isPraticeMode)
				health_Player = health_Player - 18;
				DisplayHealths();

        Debug.Log("$$$$");
				// The player's hit reaction sets isPlayerDodging, which blocks the attack buttons
				// for its length; the opponent shows the attack as state 52.
				player.SendMessage("PlayerGettingHits",5,SendMessageOptions.DontRequireReceiver);
				opponent.SendMessage("PlayGettingHitsAnimations",52,SendMessageOptions.DontRequireReceiver);
			}
		}

		/// <summary>
		/// Static so PlayerAnimtionController_GP can set it without a reference; it is true while
		/// the player's hit reaction plays.
		/// </summary>
		public static bool isPlayerDodging = false;


		#region functions for buttons
			/// <summary>
			/// The trailing numbers are the player Animator states sent; the opponent gets reaction
			/// 10 or 25. Every handler uses the same gate and costs the opponent 10 health, so ten
			/// allowed hits take it from 100 to 0.
			/// </summary>
			public void DownCutLeft()						// 37
			{
        if(isAttackingMode_Player && !isAttackingMode_Opponent && !isPlayerDodging)
				{
					player.SendMessage("PlayAttackingModeAnimations",37,SendMessageOptions.DontRequireReceiver);
					opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
					SetOpponentState();
				}
			}

			public void DownCutRight()						// 38
			{
				if(isAttackingMode_Player && !isAttackingMode_Opponent && !isPlayerDodging)
				{
					player.SendMessage("PlayAttackingModeAnimations",38,SendMessageOptions.DontRequireReceiver);
					opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
					SetOpponentState();
				}
			}

			public void KneeKickLeft()						// 3
			{
				if(isAttackingMode_Player && !isAttackingMode_Opponent && !isPlayerDodging)
				{
					player.SendMessage("PlayAttackingModeAnimations",3,SendMessageOptions.DontRequireReceiver);
					opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
					SetOpponentState();
				}
			}

			public void KneeKickRight()						// 4
			{
				if(isAttackingMode_Player && !isAttackingMode_Opponent && !isPlayerDodging)
				{
					player.SendMessage("PlayAttackingModeAnimations",4,SendMessageOptions.DontRequireReceiver);
					opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
					SetOpponentState();
				}
			}

			public void BellyHit()							// 31
			{
				if(isAttackingMode_Player && !isAttackingMode_Opponent  && !isPlayerDodging)
				{
					
					player.SendMessage("PlayAttackingModeAnimations",31,SendMessageOptions.DontRequireReceiver);
					opponent.SendMessage("PlayGettingHitsAnimations",25,SendMessageOptions.DontRequireReceiver);
					SetOpponentState();
				}
			}

			public void FacePunchLeft()						// 30
			{
				if(isAttackingMode_Player && !isAttackingMode_Opponent && !isPlayerDodging)
				{
					player.SendMessage("PlayAttackingModeAnimations",30,SendMessageOptions.DontRequireReceiver);
					opponent.SendMessage("PlayGettingHitsAnimations",25,SendMessageOptions.DontRequireReceiver);
					SetOpponentState();
					// Only the two face punches refresh the health sliders at once; other hits
					// show at the next refresh.
					DisplayHealths();
				}
			}

			public void FacePunchRight()					// 7
			{
				if(isAttackingMode_Player && !isAttackingMode_Opponent && !isPlayerDodging)
				{
					player.SendMessage("PlayAttackingModeAnimations",7,SendMessageOptions.DontRequireReceiver);
					opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
					SetOpponentState();
					DisplayHealths();
				}
			}
			
			public void Ribs()								// 8
			{
				if(isAttackingMode_Player && !isAttackingMode_Opponent && !isPlayerDodging)
				{
					player.SendMessage("PlayAttackingModeAnimations",8,SendMessageOptions.DontRequireReceiver);
					opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
					SetOpponentState();
				}
			}
			
			public void ComboPunch()							// 32
			{
				if(isAttackingMode_Player && !isAttackingMode_Opponent && !isPlayerDodging)
				{
					player.SendMessage("PlayAttackingModeAnimations",32,SendMessageOptions.DontRequireReceiver);
					opponent.SendMessage("PlayGettingHitsAnimations",10,SendMessageOptions.DontRequireReceiver);
					SetOpponentState();
				}
			}
		#endregion

		void SetPlayerState()
		{

		}

		public GameObject backButtonToMainMenu;

		public void BackToMainMenuAfterGameOver()
		{
			Application.LoadLevel("MainMenu");
		}

		public void Replay ()
		{
			// Loads by build index 5 rather than by name, so it depends on the scene order in the
			// build settings.
			Application.LoadLevel (5);
		}

		void SetOpponentState()
		{
			// Both idle flags stay false until the animation controllers' reset callbacks set them
			// back.
			isOpponentIdle = false;
			isPlayerIdle = false;
      if(!isPraticeMode)
			health_Opponent = health_Opponent - 10;

		}

		void CamMovementOn()
		{
			rotateRing = true;		
		}
		bool rotateRing;
		int cameraAnimationsStarted;

		void Update()
		{
			// The combo button hides once the player drops below 70, which is after the second
			// opponent attack (64); nothing here shows it again.
			if(health_Player < 70)
				button_ComboPunch.SetActive(false);
	
			// If both healths reach 0 in the same frame, this loss branch runs first and its
			// cameraMove latch skips the win branch.
			if(health_Player <= 0 && !cameraMove)
			{
				CancelInvoke("timer");
				DisplayHealths();
				CancelInvoke("OpponentMakeDecisions");
				// Pending animation callbacks are cancelled before the victory and death messages,
				// so a late reset to idle cannot override them.
				opponent.SendMessage("CancelAllinvokesFromThisScript");
				opponent.SendMessage("PlayVictoryAnimation" , 34 ,SendMessageOptions.DontRequireReceiver);

				player.SendMessage("CancelAllinvokesFromThisScript");
				player.SendMessage("PlayDieingAnimation" , 26 ,SendMessageOptions.DontRequireReceiver);
				buttons.SetActive(false);
				gameOver.SetActive(true);
				if (!adsShown)
				{
					StartCoroutine (AdCaller ());
					adsShown = true;
				}
				replay.SetActive(true);
				backButtonToMainMenu.SetActive(true);
				cameraMove = true;
			}
			// The win branch leaves OpponentMakeDecisions running; opponentDied makes it do
			// nothing.
			if(health_Opponent <= 0 && !cameraMove)
			{
				CancelInvoke("timer");
				DisplayHealths();
				opponent.SendMessage("PlayDieingAnimation" , 26 ,SendMessageOptions.DontRequireReceiver);

				player.SendMessage("PlayVictoryAnimation" , 34 ,SendMessageOptions.DontRequireReceiver);
				opponentDied = true;
				buttons.SetActive(false);
				gameComplete.SetActive(true);

				if (!adsShown)
				{
					StartCoroutine (AdCaller ());
					adsShown = true;
				}

				replay.SetActive(true);
				backButtonToMainMenu.SetActive(true);
				cameraMove = true;
			}
			// cameraAnimationsStarted stops the camera animation from restarting on later frames; the
			// ring starts rotating 2.4 seconds later.
			if(cameraMove && cameraAnimationsStarted == 0)
			{
				
				mainCam.GetComponent<Animation>().enabled = true;
				mainCam.GetComponent<Animation>().Play();
				cameraAnimationsStarted++;
				Invoke("CamMovementOn" , 2.4f);
			}

			if(rotateRing)
			{
				// Turns the ring 0.5 degrees per frame about its local negative z axis, so its
				// speed depends on frame rate.
				ring.transform.Rotate(new Vector3(0f,0f,-0.05f),0.5f);
			}
		}

		private IEnumerator AdCaller()
		{
			// Shows the interstitial 0.5 s after the round ends rather than in the same frame.
			yield return new WaitForSeconds(0.5f);
			AdsManager.ShowAdmobInterstitial ();
		}
	#endregion
}
