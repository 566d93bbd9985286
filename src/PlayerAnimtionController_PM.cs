using UnityEngine;

public class PlayerAnimtionController_PM : MonoBehaviour 
{
	Animator animator;
	int animationValue;

	GameObject levelManagerPM;
	//for finding Level Manager
	GameObject levelManagerRef ;
	LevelManagerPM lmpm ;

	void Start () 
	{
		animator = GetComponent<Animator>();

		levelManagerRef = GameObject.Find("LevelManagerPM");
		lmpm = levelManagerRef.GetComponent<LevelManagerPM>();
	}

	/// <summary>
	/// As in the opponent controller, the reset fires after the length of the state that the
	/// parameter leads to.
	/// </summary>
	void PlayAttackingModeAnimations(int stateValue)
	{
		animationValue = stateValue;
		animator.SetInteger("PlayerState",animationValue);

		animator.Update(0);
		float playClipLength =  animator.IsInTransition(0) ? animator.GetNextAnimatorStateInfo(0).length : animator.GetCurrentAnimatorStateInfo(0).length;
		Invoke("ResetPlayerCurrentState",playClipLength);
	}

	void ResetPlayerCurrentState()
	{
		animationValue = 0;

		// Covers the reset being invoked before Start has cached the Animator.
		if(animator == null)
		{
			animator = GetComponent<Animator>();
		}
		animator.SetInteger("PlayerState",animationValue);
		lmpm.isPlayerIdle = true;
	}


}
