/*
 * Destroys its own GameObject timeDelayAmount whole seconds after Start.
 */
using UnityEngine;

public class DestroyThisGameObjestAfterSeconds : MonoBehaviour 
{
	public int timeDelayAmount ;
	void Start () 
	{
		Invoke("DestroyGameObject" , timeDelayAmount);
	}

	void  DestroyGameObject()
	{
		Destroy(gameObject);
	}

}
