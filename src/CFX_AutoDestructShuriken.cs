/*
 * Every half second checks whether the particle system or any of its children is still alive. Once
 * all have finished, it either deactivates the object or destroys it, depending on OnlyDeactivate,
 * and ends the loop.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		// Starting the check on each enable lets a deactivated object be reused.
		StartCoroutine("CheckIfAlive");
	}

    IEnumerator  CheckIfAlive ()
	{
        while(true)
        {
            
            yield return new WaitForSeconds(0.5f);
    		if(!GetComponent<ParticleSystem>().IsAlive(true))
            {
    		    if(OnlyDeactivate)
                {
            			this.gameObject.SetActive(false);
                }
                else
			        GameObject.Destroy(this.gameObject);
                break;
            }
        }
    }
}
