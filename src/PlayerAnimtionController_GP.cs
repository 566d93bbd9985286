/*
 * Plays the player's animations through the integer Animator parameter PlayerState, in the same
 * pattern as the opponent controller. Attack states come from the level manager's buttons and
 * reset to idle shortly before they end, setting the manager's isPlayerIdle. Hit reactions set the
 * static LevelManagerGamePlay.isPlayerDodging, which blocks the attack buttons until the reaction
 * resets. Death and victory first hold idle for one second, and death then moves on to state 100.
 */
using UnityEngine;

public class PlayerAnimtionController_GP : MonoBehaviour {

		Animator animator;
		int animationValue;
		GameObject levelManagerRef;
		LevelManagerGamePlay lmgp;

		int soundState;
		public AudioClip sound_Punch;

		void Start()
		{
		soundState = PlayerPrefs.GetInt("Sound_State" , 1);
			animator = GetComponent<Animator>();
			levelManagerRef = GameObject.Find("LevelManagerGP");
			lmgp = levelManagerRef.GetComponent<LevelManagerGamePlay>();
		}

		void ResetVolume()
		{
			CancelInvoke("ResetVolume");
			Camera.main.GetComponent<AudioSource>().volume = 1f;
		}
 
		public void PlayAttackingModeAnimations(int stateValue) {
			if(soundState == 1)
			{
        Camera.main.GetComponent<AudioSource>().volume = 0.2f;
				// The punch sound lowers the camera's audio to 0.2 and restores it 0.2 s before
				// the clip ends.
				Invoke("ResetVolume",sound_Punch.length - 0.2f);
				GetComponent<AudioSource>().PlayOneShot(sound_Punch);
			}
			animationValue = stateValue;
			if(animator == null)
				animator = GetComponent<Animator>();
			animator.SetInteger("PlayerState" , animationValue);
			
			animator.Update(0);
			float	timeGap =  animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
			
			// Attacks reset 1.6 s before their state ends, so a 2.5 s state resets after 0.9 s.
			Invoke("ResetPlayerCurrentState" , timeGap - 1.6f);
		}

		void ResetPlayerCurrentState()
		{
			animationValue = 0;
			if(animator == null)
				animator = GetComponent<Animator>();
			animator.SetInteger("PlayerState" , animationValue);

			if(lmgp == null)
					lmgp = levelManagerRef.GetComponent<LevelManagerGamePlay>();
			lmgp.isPlayerIdle = true;
		}

		void PlayVictoryAnimation( int stateValue)
		{
			animator.SetInteger("PlayerState" , 0);
			animationValue = stateValue;
			Invoke("PlayVictoryState" , 1f);
		}

		void PlayVictoryState()
		{
			animator.SetInteger("PlayerState" , 34);
		}

		public void PlayerGettingHits()										// Gonna take Hits
		{
      Debug.Log("Tavrik");
			LevelManagerGamePlay.isPlayerDodging = true;
			animator.SetInteger("PlayerState" , 0);
			
			// Both writes land before Update(0), so the Animator only evaluates state 10.
			animator.SetInteger("PlayerState" , 10);
			animator.Update(0);
			float	timeGap =  animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
			
			// The buttons stay blocked until 0.1 s before the hit state ends.
			Invoke("ResetPlayerGettingHits" , timeGap - 0.1f);
		}

		void ResetPlayerGettingHits()
		{
			LevelManagerGamePlay.isPlayerDodging = false;
			animator.SetInteger("PlayerState" , 0);
		}

		void PlayDieingAnimation(int stateValue)				// Die
		{
			// Cancelling the pending attack reset keeps it from setting idle during the death
			// sequence.
			CancelInvoke("ResetPlayerCurrentState");
			animator.SetInteger("PlayerState" , 0);
			animationValue = stateValue;

			Invoke("PlayDieState",1f);
		}
		void PlayDieState()
		{	
			animator.SetInteger("PlayerState" , 26);		// Die
			animator.Update(0);
			float	timeGap =  animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
			
			Invoke("BreatheAnimationAfterDie" , timeGap - 0.1f);
		}

		/// <summary>
		/// Clears isPlayerDodging because its reset is among the cancelled calls. The level manager
		/// calls this just before PlayDieingAnimation, whose timer is not cancelled here.
		/// </summary>
		public void CancelAllinvokesFromThisScript()
		{
			print("Shukar Alla ka !");
			CancelInvoke("ResetVolume");
			CancelInvoke("ResetPlayerCurrentState");
			CancelInvoke("ResetPlayerGettingHits");
			LevelManagerGamePlay.isPlayerDodging = false;
		}
		void BreatheAnimationAfterDie()
		{
			CancelInvoke("BreatheAnimationAfterDie");
			animator.SetInteger("PlayerState" , 100);
		}
}
