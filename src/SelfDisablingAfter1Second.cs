/*
 * Hides its own GameObject half a second after each time it is enabled.
 */
using UnityEngine;

public class SelfDisablingAfter1Second : MonoBehaviour 
{
	void Start () 
	{
	
	}

	void OnEnable()
	{
		Invoke("DisableThisGameObject",0.5f);
	}

	void DisableThisGameObject()
	{
		CancelInvoke("DisableThisGameObject");
		gameObject.SetActive(false);
	}
}
