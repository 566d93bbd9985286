/*
 * Sets the attached Animator's PlayerState integer to 0 once at start.
 */
using UnityEngine;

public class PlayIdleAnimationInArcadeMode : MonoBehaviour {
	
	private Animator animator;
	
	void Start () 
	{
		animator = GetComponent<Animator> ();
		animator.SetInteger ("PlayerState", 0);
	}
	
	void Update () 
	{
	
	}
	
}
