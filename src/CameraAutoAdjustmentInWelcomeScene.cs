/*
 * Each frame places mytransform (the MainCamera-tagged object when unassigned) 0.05% of the way
 * from this object's position toward a fixed point.
 */
using UnityEngine;

public class CameraAutoAdjustmentInWelcomeScene : MonoBehaviour 
{
	public Transform mytransform ;

	void Start () 
	{
		if(mytransform == null)
			mytransform = GameObject.FindGameObjectWithTag("MainCamera").transform;


	}
	

	void Update () 
	{

		mytransform.position = Vector3.Lerp(transform.position , new Vector3(0f,1.66f,-15.61f) , 0.0005f);
	}
}
