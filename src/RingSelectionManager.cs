/*
 * Lets the player step through four rings. The choice is stored in PlayerPrefs as a 1-based
 * SelectedRing and shown by swapping the display object's texture, with texture index equal to
 * ring number minus one.
 */
using UnityEngine;

public class RingSelectionManager : MonoBehaviour 
{
	int selected_Ring_No;

	public GameObject button_Next;
	public GameObject button_Previous;
	public GameObject display_Ring;

	public Texture2D[] myTextures = new Texture2D[4];

	void Start () 
	{
		// Defaults to ring 1 on the first run.
		if(!PlayerPrefs.HasKey("SelectedRing"))
		{
			PlayerPrefs.SetInt("SelectedRing",1);
		}

		selected_Ring_No = PlayerPrefs.GetInt("SelectedRing");
		// The stored value must be 1 to 4 to index myTextures.
		display_Ring.GetComponent<Renderer>().material.mainTexture = myTextures[(selected_Ring_No -1)];

		ToggleNextPreviousButton();
	}

	public void ButtonPressed_BackMenu()
	{
		Application.LoadLevel("CustomShop");
	}

	public void ButtonPressed_PreviousRingDisplay()
	{
		if(selected_Ring_No > 1)
		{
			selected_Ring_No --;
			PlayerPrefs.SetInt("SelectedRing",selected_Ring_No);
			display_Ring.GetComponent<Renderer>().material.mainTexture = myTextures[(selected_Ring_No -1)];
		}
		// Runs even when the bound blocked the step, so the buttons are re-evaluated after every
		// press.
		ToggleNextPreviousButton();
	}

	public void ButtonPressed_NextRingDisplay()
	{
		if(selected_Ring_No < 4)
		{
			selected_Ring_No ++;
			PlayerPrefs.SetInt("SelectedRing",selected_Ring_No);
			display_Ring.GetComponent<Renderer>().material.mainTexture = myTextures[(selected_Ring_No -1)];
		}
		ToggleNextPreviousButton();
	}

	/// <summary>
	/// Hides Previous at ring 1 and Next at ring 4. For any other ring it shows both.
	/// </summary>
	void ToggleNextPreviousButton()
	{
		if(selected_Ring_No == 1)
		{
			button_Previous.SetActive(false);
		}
		else if(selected_Ring_No == 4)
		{
			button_Next.SetActive(false);
		}
		else
		{
			button_Previous.SetActive(true);
			button_Next.SetActive(true);
		}
	}
}
