/*
 * Plays the opponent's animations by writing the integer Animator parameter OpponentState, where 0
 * is idle. Hit, attack, death and victory requests arrive mostly by SendMessage from
 * LevelManagerGamePlay. Each sets a state, measures its length and schedules an Invoke that
 * returns to idle, moves on to state 100 after death, or enters victory state 18. Hit reactions
 * also lower the camera's music while the hit sound plays and enable a punch particle.
 */
using UnityEngine;

public class OpponentAnimtionController_GP : MonoBehaviour {
		Animator animator;
		int animationValue;
		public GameObject punchParticle;

		GameObject levelManagerRef;
		LevelManagerGamePlay lmgp;

		int soundState;
		public AudioClip sound_Hit;

		void Start()
		{
		// Sound is on when the key is missing, because of the default 1.
		soundState = PlayerPrefs.GetInt("Sound_State" , 1);
			animator = GetComponent<Animator>();
			// Needs a scene object named LevelManagerGP that carries LevelManagerGamePlay.
			levelManagerRef = GameObject.Find("LevelManagerGP");
			lmgp = levelManagerRef.GetComponent<LevelManagerGamePlay>();
		}

		void ResetVolume()
		{
			CancelInvoke("ResetVolume");
			Camera.main.GetComponent<AudioSource>().volume = 1f;
		}

		void PlayGettingHitsAnimations(int stateValue) 			// Gonna take Hits
		{
     Debug.Log("abc");
			if(soundState == 1)
			{
        // Lowers the camera's audio to 0.2 and restores it 0.2 s before the hit clip ends, so a
        // 0.8 s clip restores at 0.6 s.
        Camera.main.GetComponent<AudioSource>().volume = 0.2f;
				Invoke("ResetVolume",sound_Hit.length - 0.2f);
				GetComponent<AudioSource>().PlayOneShot(sound_Hit);
			}
			animationValue = stateValue;
			Invoke("enableParticle",0.2f);
			// The lazy lookup covers a message that arrives before Start has run.
			if(animator == null)
				animator = GetComponent<Animator>();
			animator.SetInteger("OpponentState" , animationValue);
			// Update(0) starts the transition at once, so the reset timing comes from the length
			// of the state just set.
			animator.Update(0);
			float	timeGap =  animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
		
			// Returns to idle 1.3 s before the state ends, so a 2 s state resets after 0.7 s.
			Invoke("ResetOpponentCurrentState" , timeGap - 1.3f);
		}

	/// <summary>
	/// Static, so every opponent instance shares it; OpponentDodging acts only while it is already
	/// true.
	/// </summary>
	public static bool isOpponentDodging = false;
	void enableParticle()
	{
		CancelInvoke("enableParticle");
		punchParticle.SetActive(true);
	}

	void PlayAttackingModeAnimations(int stateValue)		// Opponent Is Attacking Player
		{
			animationValue = stateValue;
			animator.SetInteger("OpponentState" , animationValue);

			animator.Update(0);
			float	timeGap =  animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
		
			// Attack states reset 0.2 s before they end.
			Invoke("ResetOpponentCurrentState" , timeGap - 0.2f);
      Debug.Log("heheheh");
		}

	void ResetOpponentCurrentState()
		{
			if(animator == null)
				animator = GetComponent<Animator>();
			animator.SetInteger("OpponentState" , 0);

			if(lmgp == null)
				lmgp = levelManagerRef.GetComponent<LevelManagerGamePlay>();
			// Reports back to the level manager, which cleared this flag when the hit landed.
			lmgp.isOpponentIdle = true;
      Debug.Log("mukkkaaaa !!");
      animator.SetInteger("OpponentState" , 0);
		}

		void PlayDieingAnimation(int stateValue)				// Die
		{
			// Cancelling the pending reset keeps the opponent from returning to idle during the
			// death sequence.
			CancelInvoke("ResetOpponentCurrentState");
			animator.SetInteger("OpponentState" , 0);
			animationValue = stateValue;
			// One second at idle comes before the death state; PlayDieState writes 26 itself and
			// does not read animationValue.
			Invoke("PlayDieState",1f);
		}
		void PlayDieState()
		{
			animator.SetInteger("OpponentState" , 26);
			animator.Update(0);
			float	timeGap =  animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
			
			// Switches to the after-death state 100 0.2 s before the death state ends.
			Invoke("BreatheAnimationAfterDie" , timeGap - 0.2f);
		}
		void BreatheAnimationAfterDie()
		{
			CancelInvoke("BreatheAnimationAfterDie");
			animator.SetInteger("OpponentState" , 100);
		}

		public PlayerAnimtionController_GP playerAnimRef ;
		public void OpponentDodging()
		{
			if(isOpponentDodging)
			{
				// Random.Range on ints excludes the upper bound, giving 0, 1 or 2: 0 dodges, while
				// 1 and 2 both counterattack.
				int decision =  Random.Range(0,3);
				if(decision == 0)
				{
          Debug.Log("0");
					isOpponentDodging = true;
					animator.SetInteger("OpponentState" , 39);
					animator.Update(0);
					float timeGap = animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;

					// The dodge flag stays true for the full length of the dodge state.
					Invoke("ResetOpponentDodging" , timeGap);
				}
				else if(decision == 1)
				{
          Debug.Log("1");
					isOpponentDodging = false;
					PlayAttackingModeAnimations(50);
					// Finds the player by tag on each counter and hits it directly, not through
					// the level manager.
					playerAnimRef = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAnimtionController_GP>();
					playerAnimRef.PlayerGettingHits();
				}

				else if(decision == 2)
				{
          Debug.Log("2");
					isOpponentDodging = false;
					PlayAttackingModeAnimations(50);
					playerAnimRef = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAnimtionController_GP>();
					playerAnimRef.PlayerGettingHits(); 
				}
			}
		}

		void ResetOpponentDodging()
		{
			animator.SetInteger("OpponentState" , 0);
			CancelInvoke("ResetOpponentDodging");
			isOpponentDodging = false;
		}

		public void CancelAllinvokesFromThisScript()
		{
			print("Shukar Alla ka !");
			CancelInvoke("ResetVolume");
			CancelInvoke("BreatheAnimationAfterDie");
			CancelInvoke("ResetOpponentDodging");
			CancelInvoke("BreatheAnimationAfterDie");
			CancelInvoke("ResetOpponentCurrentState");
			CancelInvoke("enableParticle");

			// Forces idle after cancelling, so a cancelled reset does not leave an attack or hit
			// state playing.
			animator.SetInteger("OpponentState",0);
			isOpponentDodging = false;
		}

		void PlayVictoryAnimation( int stateValue)
		{
			animator.SetInteger("OpponentState" , 0);
			animationValue = stateValue;
			// Victory state 18 starts after one second at idle; the received stateValue is stored
			// but not used for it.
			Invoke("PlayVictoryState" , 1f);
		}

		void PlayVictoryState()
		{
			animator.SetInteger("OpponentState" , 18);
		}
}
