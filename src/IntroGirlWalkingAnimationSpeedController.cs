using UnityEngine;

/// <summary>
/// Moves the intro figure toward a fixed point for about four seconds, then switches its animator
/// state.
/// </summary>
public class IntroGirlWalkingAnimationSpeedController : MonoBehaviour {
	
	
	
	
	
	public Transform mytransform;
	Animator animator;
	
	
	
	
	
	
	// Use this for initialization
	void Start () {
		
		
		
		animator = GetComponent<Animator> ();
		   if(animator == null)
		
		animator = GetComponent<Animator> ();
		
		
		animator.speed = 2;
		
		if (mytransform == null) {
			mytransform = GameObject.FindGameObjectWithTag("IntroGirl").transform;
		}
		
		
		
		
		
	}
	
	bool iswalking= true;
	
	
	// Update is called once per frame
	void Update () {
		
		
		if (iswalking) {
			
			// Lerp by 0.04 per frame closes 4% of the remaining distance each frame, so the figure
			// slows as it nears the point.
			mytransform.position =Vector3.Lerp(transform.position,new Vector3(0,0.758f,-13.72f),0.04f);
			// Invoke is queued every frame while walking; StopWalking cancels the rest when
			// the first one fires.
			Invoke ("StopWalking", 4);
		}
		
		
		if (!iswalking) {
			
			animator.SetInteger("IntroGirlAnim", 1);
			
			
		}
		
		
		
		
	}
	
	void StopWalking()
	{
		CancelInvoke ("StopWalking");
		iswalking = false;
	}
	
}
