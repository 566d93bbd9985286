/*
 * Turns button messages into integer values of the Animator's "PlayerState" parameter and reports
 * hits to the object tagged "Opponent". Each attack handler runs only while the player is idle and
 * not in a defensive state. It sets a state value, sends the opponent a hit value of 10, and
 * schedules a return to state 0 once the new state's clip length has passed. PlayerCurrentState
 * instead marks the player defensive, which blocks attacks until ResetPlayerCurrentState clears
 * the flag and restores state 0.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

	private Animator animator;
	private int animationValue;
	private bool isIdle;
	private bool isPlayerStateDefensive;
	private GameObject opponent;

	void Start(){
		isPlayerStateDefensive = false;
		// The opponent is looked up once here, so an object tagged later is never targeted.
		opponent = GameObject.FindGameObjectWithTag ("Opponent");
		animator = GetComponent<Animator>();
		PlayDefaultAnimation();
	}

	public void PlayerCurrentState(int defensiveState)
	{
		isPlayerStateDefensive = true;
		animationValue = defensiveState;
		Debug.Log ("Current Animation Value : "+animationValue);
		animator.SetInteger("PlayerState", animationValue);
		// Updating by zero time applies the new parameter at once, so the state info read next
		// reflects the chosen state rather than the previous frame's.
		animator.Update(0);
		// During a transition the length comes from the target state, otherwise from the current
		// one; a 1.5 s clip schedules the reset 1.5 s later.
		float length = animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
		Invoke("ResetPlayerCurrentState",length);
	}

	void ResetPlayerCurrentState(){
		isPlayerStateDefensive = false;
		PlayDefaultAnimation ();
	}

	void PlayDefaultAnimation() {
		isIdle = true;
		animationValue = 0;
		animator.SetInteger("PlayerState", animationValue);
	}

	void DownCutLeftButtonPressed(){
		// Presses are dropped while an attack's clip is still running or a defensive state is
		// active.
		if (isIdle && !isPlayerStateDefensive) {
			SetAnimationParameterAndPlayAnimation (1);
			// The hit value is 10; DontRequireReceiver means nothing is raised if the opponent has
			// no OpponentGotHitValue method.
			opponent.SendMessage ("OpponentGotHitValue",10, SendMessageOptions.DontRequireReceiver);

		}
	}

	void DownCutRightButtonPressed(){
		if (isIdle && !isPlayerStateDefensive) {
			SetAnimationParameterAndPlayAnimation (2);
			opponent.SendMessage ("OpponentGotHitValue",10, SendMessageOptions.DontRequireReceiver);
		}
	}

	void KneeKickLeftButtonPressed(){
		if (isIdle && !isPlayerStateDefensive) {
			SetAnimationParameterAndPlayAnimation (2);
			opponent.SendMessage ("OpponentGotHitValue",10, SendMessageOptions.DontRequireReceiver);
		}
	}

	void KneeKickRightButtonPressed(){
		if (isIdle && !isPlayerStateDefensive) {
			SetAnimationParameterAndPlayAnimation (19);
			opponent.SendMessage ("OpponentGotHitValue",10, SendMessageOptions.DontRequireReceiver);
		}
	}

	void BellyHitButtonPressed(){
		if (isIdle && !isPlayerStateDefensive) {
			SetAnimationParameterAndPlayAnimation (5);
			opponent.SendMessage ("OpponentGotHitValue",10, SendMessageOptions.DontRequireReceiver);
		}
	}

	void FacePunchLeftButtonPressed(){
		if (isIdle && !isPlayerStateDefensive) {
			SetAnimationParameterAndPlayAnimation (10);
			opponent.SendMessage ("OpponentGotHitValue",10, SendMessageOptions.DontRequireReceiver);
		}
	}

	void FacePunchRightButtonPressed(){
		if (isIdle && !isPlayerStateDefensive) {
			SetAnimationParameterAndPlayAnimation (9);
			opponent.SendMessage ("OpponentGotHitValue",10, SendMessageOptions.DontRequireReceiver);
		}
	}

	void RibsButtonPressed(){
		if (isIdle && !isPlayerStateDefensive) {
			SetAnimationParameterAndPlayAnimation (4);
			opponent.SendMessage ("OpponentGotHitValue",10, SendMessageOptions.DontRequireReceiver);
		}
	}

	void ComboPunchButtonPressed(){
		if (isIdle && !isPlayerStateDefensive) {
			SetAnimationParameterAndPlayAnimation (9);
			opponent.SendMessage ("OpponentGotHitValue",10, SendMessageOptions.DontRequireReceiver);
		}
	}
		
	/// <summary>
	/// Clears isIdle until PlayDefaultAnimation runs after the new state's length, locking out
	/// other attacks meanwhile.
	/// </summary>
	void SetAnimationParameterAndPlayAnimation(int stateValue){
		isIdle = false;
		animationValue = stateValue;
		animator.SetInteger ("PlayerState", animationValue);
		animator.Update(0);
		float length = animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
		// PlayDefaultAnimation sets isIdle back to true and restores state 0, which re-enables the
		// attack handlers.
		Invoke ("PlayDefaultAnimation", length);

	}
}
