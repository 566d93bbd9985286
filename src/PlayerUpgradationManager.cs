/*
 * Runs the upgrade shop for nine moves. Per-move levels and the money total live in PlayerPrefs.
 * They are loaded into array_CurrentValues and shown as slider positions, price labels and
 * unlocked-or-locked sprite pairs. Index i means the same move everywhere: in array_CurrentValues,
 * in the key PlayerUpgradation_i, in array_PunchType_Factor and in the i-th slider, label and
 * sprite fields. The order is kick right, ribs, combo, belly left, belly right, kick left, down
 * left, down right, face punch. A buy button charges the shown price, raises that move's level by
 * one, saves level and total, and redraws everything.
 */
using UnityEngine;

public class PlayerUpgradationManager : MonoBehaviour 
{
	/// <summary>
	/// Each slider receives its move's current level as a GetSliderValue message from
	/// DisplayCurrentPowers.
	/// </summary>
	public UISlider slider_KickRight;
	public UISlider slider_RibsPunch;
	public UISlider slider_ComboPunch;
	public UISlider slider_BellyLeft;
	public UISlider slider_BellyRight;
	public UISlider slider_KickLeft;
	public UISlider slider_DownLeft;
	public UISlider slider_DownRight;
	public UISlider slider_FacePunch;

	/// <summary>
	/// Each label shows the price of the next level of its move. label_DollarsInTotal shows the
	/// money left.
	/// </summary>
	public UILabel label_kickRight;
	public UILabel label_RibsPunch;
	public UILabel label_ComboPunch;
	public UILabel label_BellyLeft;
	public UILabel label_BellyRight;
	public UILabel label_KickLeft;
	public UILabel label_DownLeft;
	public UILabel label_DownRight;
	public UILabel label_FacePunch;
	public UILabel label_DollarsInTotal;

	/// <summary>
	/// Shown when the next level is affordable. The matching Lock object is shown otherwise, so
	/// after DisplayNextPowerUpsPrices exactly one object of each pair is active.
	/// </summary>
	public GameObject sprite_kickRight;
	public GameObject sprite_RibsPunch;
	public GameObject sprite_ComboPunch;
	public GameObject sprite_BellyLeft;
	public GameObject sprite_BellyRight;
	public GameObject sprite_KickLeft;
	public GameObject sprite_DownLeft;
	public GameObject sprite_DownRight;
	public GameObject sprite_FacePunch;

	public GameObject sprite_kickRightLock;
	public GameObject sprite_RibsPunchLock;
	public GameObject sprite_ComboPunchLock;
	public GameObject sprite_BellyLeftLock;
	public GameObject sprite_BellyRightLock;
	public GameObject sprite_KickLeftLock;
	public GameObject sprite_DownLeftLock;
	public GameObject sprite_DownRightLock;
	public GameObject sprite_FacePunchLock;

	/// <summary>
	/// Cached copy of the Dollars_In_Total pref. Purchases check against it, subtract from it and
	/// then write it back.
	/// </summary>
	int totaldollars;

	//Player Upgradation Speed Factor#
	int[] array_KickRight 	= 	 {1,2,3,4,5,6,7,8,9,10,11};
	/// <summary>
	/// Multiplier tables indexed by level plus one. Each entry equals its position plus one, so a
	/// move at level L uses multiplier L + 2. Kick right and face punch have eleven entries and the
	/// rest have ten, and the buy check caps the level by this length.
	/// </summary>
	int[] array_RibsPunch 	= 	 {1,2,3,4,5,6,7,8,9,10};
	int[] array_ComboPunch 	= 	 {1,2,3,4,5,6,7,8,9,10};
	int[] array_BellyLeft 	= 	 {1,2,3,4,5,6,7,8,9,10};
	int[] array_BellyRight 	= 	 {1,2,3,4,5,6,7,8,9,10};
	int[] array_KickLeft 	= 	 {1,2,3,4,5,6,7,8,9,10};
	int[] array_DownLeft 	= 	 {1,2,3,4,5,6,7,8,9,10};
	int[] array_DownRight 	= 	 {1,2,3,4,5,6,7,8,9,10};
	int[] array_FacePunch 	= 	 {1,2,3,4,5,6,7,8,9,10,11};

	/// <summary>
	/// Base price per move, indexed like array_CurrentValues. The price of the next level is factor
	/// × (level + 2). Example: ribs at level 1 costs 219 × 3 = 657.
	/// </summary>
	int[] array_PunchType_Factor = {225,219,323,429,531,537,547,651,818,935};

	/// <summary>
	/// Current level of each move, filled by SetDefaultValues. Levels start at 1.
	/// </summary>
	int[] array_CurrentValues = new int[9];

	void Start () 
	{
		// Order matters. Levels must be loaded before any price is computed. DisplayDollarsInTotal
		// must run before DisplayNextPowerUpsPrices because it fills totaldollars; left at 0,
		// every move would show as locked.
		SetDefaultValues();	
		DisplayDollarsInTotal();
		DisplayCurrentPowers();
		DisplayNextPowerUpsPrices();

	}

	/// <summary>
	/// Seeds missing prefs with level 1 for each move and a starting total of 1000, then copies the
	/// stored levels into array_CurrentValues. Keys that already exist are left alone, so progress
	/// carries across runs.
	/// </summary>
	void SetDefaultValues()
	{
		for(int i=0;i<array_CurrentValues.Length;i++)
		{
			if(!PlayerPrefs.HasKey("PlayerUpgradation_"+i))
			{
				PlayerPrefs.SetInt("PlayerUpgradation_"+i,1);
			}

			if(!PlayerPrefs.HasKey("Dollars_In_Total"))
			{
				PlayerPrefs.SetInt("Dollars_In_Total",1000);
			}
		}

		// This second pass runs after seeding, so every key it reads already exists.
		for(int i=0;i<array_CurrentValues.Length;i++)
		{
			array_CurrentValues[i] = PlayerPrefs.GetInt("PlayerUpgradation_"+i);
		}
	}

	/// <summary>
	/// Pushes each stored level, unscaled, to its slider. The call order follows the index mapping
	/// of array_CurrentValues.
	/// </summary>
	void DisplayCurrentPowers()
	{
		slider_KickRight.SendMessage("GetSliderValue",array_CurrentValues[0],SendMessageOptions.DontRequireReceiver);
		slider_RibsPunch.SendMessage("GetSliderValue",array_CurrentValues[1],SendMessageOptions.DontRequireReceiver);
		slider_ComboPunch.SendMessage("GetSliderValue",array_CurrentValues[2],SendMessageOptions.DontRequireReceiver);
		slider_BellyLeft.SendMessage("GetSliderValue",array_CurrentValues[3],SendMessageOptions.DontRequireReceiver);
		slider_BellyRight.SendMessage("GetSliderValue",array_CurrentValues[4],SendMessageOptions.DontRequireReceiver);
		slider_KickLeft.SendMessage("GetSliderValue",array_CurrentValues[5],SendMessageOptions.DontRequireReceiver);
		slider_DownLeft.SendMessage("GetSliderValue",array_CurrentValues[6],SendMessageOptions.DontRequireReceiver);
		slider_DownRight.SendMessage("GetSliderValue",array_CurrentValues[7],SendMessageOptions.DontRequireReceiver);
		slider_FacePunch.SendMessage("GetSliderValue",array_CurrentValues[8],SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// For each move, it reads the multiplier at index level + 1, multiplies it by the move's
	/// factor, and writes the price into the label. It then shows the unlocked sprite if
	/// totaldollars covers the price, or the lock sprite if not. Example: kick right at level 1
	/// reads array_KickRight[2] = 3, so the price is 225 × 3 = 675, which the starting 1000 covers.
	/// </summary>
	void DisplayNextPowerUpsPrices()
	{
		label_kickRight.text = "kick Right ( $ :" +  (array_PunchType_Factor[0] * array_KickRight[(array_CurrentValues[0]+1)]) + ")";
		label_RibsPunch.text = "Ribs Punch ( $ :" +  (array_PunchType_Factor[1] * array_RibsPunch[(array_CurrentValues[1]+1)]) + ")";
		label_ComboPunch.text = "Combo Punch ( $ :" +  (array_PunchType_Factor[2] * array_ComboPunch[(array_CurrentValues[2]+1)]) + ")";
		label_BellyLeft.text = "Belly Left ( $ :" +  (array_PunchType_Factor[3] * array_BellyLeft[(array_CurrentValues[3]+1)]) + ")";
		label_BellyRight.text = "Belly Right ( $ :" +  (array_PunchType_Factor[4] * array_BellyRight[(array_CurrentValues[4]+1)]) + ")";
		label_KickLeft.text = "Kick Left ( $ :" +  (array_PunchType_Factor[5] * array_KickLeft[(array_CurrentValues[5]+1)]) + ")";
		label_DownLeft.text = "Down Left ( $ :" +  (array_PunchType_Factor[6] * array_DownLeft[(array_CurrentValues[6]+1)]) + ")";
		label_DownRight.text = "Down Right ( $ :" +  (array_PunchType_Factor[7] * array_DownRight[(array_CurrentValues[7]+1)]) + ")";
		label_FacePunch.text = "Face Punch ( $ :" +  (array_PunchType_Factor[8] * array_FacePunch[(array_CurrentValues[8]+1)]) + ")";

		// The price is computed again here for the lock check. A change to the price formula has
		// to be made here, in the label line above, and in the matching button method.
		int cost_KickRight = array_PunchType_Factor[0] * array_KickRight[(array_CurrentValues[0]+1)];
		// Because the test is >=, a balance exactly equal to the price counts as affordable.
		if(totaldollars >= cost_KickRight)
		{
			sprite_kickRight.SetActive(true);
			sprite_kickRightLock.SetActive(false);
		}
		else
		{
			sprite_kickRight.SetActive(false);
			sprite_kickRightLock.SetActive(true);
		}

		int cost_RibsPunch = array_PunchType_Factor[1] * array_RibsPunch[(array_CurrentValues[1]+1)];
		if(totaldollars >= cost_RibsPunch)
		{
			sprite_RibsPunch.SetActive(true);
			sprite_RibsPunchLock.SetActive(false);
		}
		else
		{
			sprite_RibsPunch.SetActive(false);
			sprite_RibsPunchLock.SetActive(true);
		}

		int cost_ComboPunch = array_PunchType_Factor[2] * array_ComboPunch[(array_CurrentValues[2]+1)];
		if(totaldollars >= cost_ComboPunch)
		{
			sprite_ComboPunch.SetActive(true);
			sprite_ComboPunchLock.SetActive(false);
		}
		else
		{
			sprite_ComboPunch.SetActive(false);
			sprite_ComboPunchLock.SetActive(true);
		}

		int cost_BellyLeft = array_PunchType_Factor[3] * array_BellyLeft[(array_CurrentValues[3]+1)];
		if(totaldollars >= cost_BellyLeft)
		{
			sprite_BellyLeft.SetActive(true);
			sprite_BellyLeftLock.SetActive(false);
		}
		else
		{
			sprite_BellyLeft.SetActive(false);
			sprite_BellyLeftLock.SetActive(true);
		}

		int cost_BellyRight = array_PunchType_Factor[4] * array_BellyRight[(array_CurrentValues[4]+1)];
		if(totaldollars >= cost_BellyRight)
		{
			sprite_BellyRight.SetActive(true);
			sprite_BellyRightLock.SetActive(false);
		}
		else
		{
			sprite_BellyRight.SetActive(false);
			sprite_BellyRightLock.SetActive(true);
		}

		int cost_KickLeft = array_PunchType_Factor[5] * array_KickLeft[(array_CurrentValues[5]+1)];
		if(totaldollars >= cost_KickLeft)
		{
			sprite_KickLeft.SetActive(true);
			sprite_KickLeftLock.SetActive(false);
		}
		else
		{
			sprite_KickLeft.SetActive(false);
			sprite_KickLeftLock.SetActive(true);
		}

		int cost_DownLeft = array_PunchType_Factor[6] * array_DownLeft[(array_CurrentValues[6]+1)];
		if(totaldollars >= cost_DownLeft)
		{
			sprite_DownLeft.SetActive(true);
			sprite_DownLeftLock.SetActive(false);
		}
		else
		{
			sprite_DownLeft.SetActive(false);
			sprite_DownLeftLock.SetActive(true);
		}

		int cost_DownRight = array_PunchType_Factor[7] * array_DownRight[(array_CurrentValues[7]+1)];
		if(totaldollars >= cost_DownRight)
		{
			sprite_DownRight.SetActive(true);
			sprite_DownRightLock.SetActive(false);
		}
		else
		{
			sprite_DownRight.SetActive(false);
			sprite_DownRightLock.SetActive(true);
		}

		int cost_FacePunch = array_PunchType_Factor[8] * array_FacePunch[(array_CurrentValues[8]+1)];
		if(totaldollars >= cost_FacePunch)
		{
			sprite_FacePunch.SetActive(true);
			sprite_FacePunchLock.SetActive(false);
		}
		else
		{
			sprite_FacePunch.SetActive(false);
			sprite_FacePunchLock.SetActive(true);
		}


	}

	/// <summary>
	/// Reads the total from PlayerPrefs rather than the field. After a purchase this shows the
	/// value just saved and keeps the field in step with it.
	/// </summary>
	void DisplayDollarsInTotal()
	{
		totaldollars = PlayerPrefs.GetInt("Dollars_In_Total");
		label_DollarsInTotal.text = totaldollars.ToString();
	}

	//Buttons#

	public void ButtonPressed_kickRight()
	{
		// The price comes from the level before the purchase, matching the label the player saw.
		int cost = array_PunchType_Factor[0] * array_KickRight[(array_CurrentValues[0]+1)];
		// Two conditions: enough money and a level cap. With eleven entries, buying is allowed
		// while level + 2 < 11, so kick right stops at level 9. Moves with ten-entry tables stop
		// at level 8. Either failure leads to the same log message.
		if(totaldollars >= cost && array_CurrentValues[0]+2 < array_KickRight.Length)
		{
			array_CurrentValues[0]++;
			PlayerPrefs.SetInt("PlayerUpgradation_0",array_CurrentValues[0]);
	
			// Example: the first kick right upgrade leaves 1000 − 675 = 325. The next price is 225
			// × 4 = 900, so the kick right sprite switches to locked.
			totaldollars = totaldollars - cost;
			PlayerPrefs.SetInt("Dollars_In_Total",totaldollars);

			// Redraws in the same order as Start, with the total first, so the lock states use the
			// reduced money.
			DisplayDollarsInTotal();
			DisplayCurrentPowers();
			DisplayNextPowerUpsPrices();
		}
		else
		{
			Debug.Log("Not Enough Money !");
		}
	}

	public void ButtonPressed_RibsPunch()
	{
		int cost = array_PunchType_Factor[1] * array_RibsPunch[(array_CurrentValues[1]+1)];
		// The same steps as ButtonPressed_kickRight, applied to index 1 and its ten-entry table.
		if(totaldollars >= cost && array_CurrentValues[1]+2 < array_RibsPunch.Length)
		{
			array_CurrentValues[1]++;
			PlayerPrefs.SetInt("PlayerUpgradation_1",array_CurrentValues[1]);
			
			totaldollars = totaldollars - cost;
			PlayerPrefs.SetInt("Dollars_In_Total",totaldollars);
			
			DisplayDollarsInTotal();
			DisplayCurrentPowers();
			DisplayNextPowerUpsPrices();
		}
		else
		{
			Debug.Log("Not Enough Money !");
		}
	}

	public void ButtonPressed_ComboPunch()
	{
		int cost = array_PunchType_Factor[2] * array_ComboPunch[(array_CurrentValues[2]+1)];
		if(totaldollars >= cost && array_CurrentValues[2]+2 < array_ComboPunch.Length)
		{
			array_CurrentValues[2]++;
			PlayerPrefs.SetInt("PlayerUpgradation_2",array_CurrentValues[2]);
			
			totaldollars = totaldollars - cost;
			PlayerPrefs.SetInt("Dollars_In_Total",totaldollars);
			
			DisplayDollarsInTotal();
			DisplayCurrentPowers();
			DisplayNextPowerUpsPrices();
		}
		else
		{
			Debug.Log("Not Enough Money !");
		}
	}

	public void ButtonPressed_BellyLeft()
	{
		int cost = array_PunchType_Factor[3] * array_BellyLeft[(array_CurrentValues[3]+1)];
		if(totaldollars >= cost && array_CurrentValues[3]+2 < array_BellyLeft.Length)
		{
			array_CurrentValues[3]++;
			PlayerPrefs.SetInt("PlayerUpgradation_3",array_CurrentValues[3]);
			
			totaldollars = totaldollars - cost;
			PlayerPrefs.SetInt("Dollars_In_Total",totaldollars);
			
			DisplayDollarsInTotal();
			DisplayCurrentPowers();
			DisplayNextPowerUpsPrices();
		}
		else
		{
			Debug.Log("Not Enough Money !");
		}
	}

	public void ButtonPressed_BellyRight()
	{
		int cost = array_PunchType_Factor[4] * array_BellyRight[(array_CurrentValues[4]+1)];
		if(totaldollars >= cost && array_CurrentValues[4]+2 < array_BellyRight.Length)
		{
			array_CurrentValues[4]++;
			PlayerPrefs.SetInt("PlayerUpgradation_4",array_CurrentValues[4]);
			
			totaldollars = totaldollars - cost;
			PlayerPrefs.SetInt("Dollars_In_Total",totaldollars);
			
			DisplayDollarsInTotal();
			DisplayCurrentPowers();
			DisplayNextPowerUpsPrices();
		}
		else
		{
			Debug.Log("Not Enough Money !");
		}
	}

	public void ButtonPressed_KickLeft()
	{
		int cost = array_PunchType_Factor[5] * array_KickLeft[(array_CurrentValues[5]+1)];
		if(totaldollars >= cost && array_CurrentValues[5]+2 < array_KickLeft.Length)
		{
			array_CurrentValues[5]++;
			PlayerPrefs.SetInt("PlayerUpgradation_5",array_CurrentValues[5]);
			
			totaldollars = totaldollars - cost;
			PlayerPrefs.SetInt("Dollars_In_Total",totaldollars);
			
			DisplayDollarsInTotal();
			DisplayCurrentPowers();
			DisplayNextPowerUpsPrices();
		}
		else
		{
			Debug.Log("Not Enough Money !");
		}
	}

	public void ButtonPressed_DownLeft()
	{
		int cost = array_PunchType_Factor[6] * array_DownLeft[(array_CurrentValues[6]+1)];
		if(totaldollars >= cost && array_CurrentValues[6]+2 < array_DownLeft.Length)
		{
			array_CurrentValues[6]++;
			PlayerPrefs.SetInt("PlayerUpgradation_6",array_CurrentValues[6]);
			
			totaldollars = totaldollars - cost;
			PlayerPrefs.SetInt("Dollars_In_Total",totaldollars);
			
			DisplayDollarsInTotal();
			DisplayCurrentPowers();
			DisplayNextPowerUpsPrices();
		}
		else
		{
			Debug.Log("Not Enough Money !");
		}
	}
	
	public void ButtonPressed_DownRight()
	{
		int cost = array_PunchType_Factor[7] * array_DownRight[(array_CurrentValues[7]+1)];
		if(totaldollars >= cost && array_CurrentValues[7]+2 < array_DownRight.Length)
		{
			array_CurrentValues[7]++;
			PlayerPrefs.SetInt("PlayerUpgradation_7",array_CurrentValues[7]);
			
			totaldollars = totaldollars - cost;
			PlayerPrefs.SetInt("Dollars_In_Total",totaldollars);
			
			DisplayDollarsInTotal();
			DisplayCurrentPowers();
			DisplayNextPowerUpsPrices();
		}
		else
		{
			Debug.Log("Not Enough Money !");
		}
	}

	public void ButtonPressed_FacePunch()
	{
		int cost = array_PunchType_Factor[8] * array_FacePunch[(array_CurrentValues[8]+1)];
		// Face punch has an eleven-entry table, like kick right, so it allows one more level than
		// the other moves.
		if(totaldollars >= cost && array_CurrentValues[8]+2 < array_FacePunch.Length)
		{
			array_CurrentValues[8]++;
			PlayerPrefs.SetInt("PlayerUpgradation_8",array_CurrentValues[8]);
			
			totaldollars = totaldollars - cost;
			PlayerPrefs.SetInt("Dollars_In_Total",totaldollars);
			
			DisplayDollarsInTotal();
			DisplayCurrentPowers();
			DisplayNextPowerUpsPrices();
		}
		else
		{
			Debug.Log("Not Enough Money !");
		}
	}

	public void ButtonPressed_BackMenu()
	{
		// Application.LoadLevel by name needs the CustomShop scene to be in the build settings.
		Application.LoadLevel("CustomShop");
	}



}
