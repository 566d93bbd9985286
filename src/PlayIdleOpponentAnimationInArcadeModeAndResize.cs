/*
 * Sets the attached Animator's OpponentState integer to 0 once at start and does nothing per
 * frame.
 */
using UnityEngine;

public class PlayIdleOpponentAnimationInArcadeModeAndResize : MonoBehaviour {
	
	Animator animator;
	
	void Start () 
	{
		animator = GetComponent<Animator> ();
		animator.SetInteger ("OpponentState", 0);
	}
	
	void Update () 
	{
	
	}
}
