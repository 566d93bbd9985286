/*
 * Types the help text into a label one character at a time each time the popup is enabled, with a
 * typing sound when the stored sound setting is on.
 */
using UnityEngine;
using System.Collections;

public class HelpPopUp : MonoBehaviour {


	string str;
	public UILabel label_Help;
	
	int soundState;
	
	public AudioClip typeSound;
	
	void OnEnable()
	{
		soundState = PlayerPrefs.GetInt ("Sound_State",1);
		StartCoroutine (AnimateText ("Earn coins by winning more and more\n Knock-Outs for upadting your Player,\n Opponent and Ring. You may buy pack\n of coins from the Store for rapid\n updation !"));
	}
	
	
	IEnumerator AnimateText( string strComplete ) {
		int i =0;
		str = string.Empty;
		while(i<strComplete.Length){
			
			
			
			if(soundState ==1){
				
				Camera.main.GetComponent<AudioSource>().PlayOneShot(typeSound);
				
			}
			
			
			str += strComplete[i++];
			// The label is set after the wait, so "Hi" shows "H" at 0.1 s and "Hi" at 0.2 s.
			yield return new WaitForSeconds(0.1f );
			
			label_Help.text = str;
		}
	}
}
