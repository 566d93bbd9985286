using UnityEngine;

public class OpponentAnimtionController_PM : MonoBehaviour 
{
	Animator animator;
	int animationValue;

	//for finding Level Manager
	GameObject levelManagerRef ;
	LevelManagerPM lmpm ;

	void Start () 
	{
		animator = GetComponent<Animator>();
		levelManagerRef = GameObject.Find("LevelManagerPM");
		lmpm = levelManagerRef.GetComponent<LevelManagerPM>();

	}

	void PlayGettingHitsAnimations(int stateValue)
	{
		animationValue = stateValue;
		animator.SetInteger("OpponentState",animationValue);

		// The transition would only start on the animator's next update, so Update(0) starts it
		// now, and the reset to state 0 is timed by the clip of the state just set.
		animator.Update(0);
		float playClipLength = animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
		Invoke("ResetOpponentCurrentState",playClipLength);
	}

	void PlayAttackingModeAnimations(int stateValue)
	{
		animationValue = stateValue;
		if(animator == null)
			animator = GetComponent<Animator>();
		animator.SetInteger("OpponentState",animationValue);
		
		animator.Update(0);
		float playClipLength = animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
		Invoke("ResetOpponentCurrentState",playClipLength);
	}

	/// <summary>
	/// Returning OpponentState to 0 and flagging idle lets LevelManagerPM start the next automatic
	/// exchange.
	/// </summary>
	void ResetOpponentCurrentState()
	{
		animator.SetInteger("OpponentState",0);
		lmpm.isOpponentIdle = true;
	}


}
