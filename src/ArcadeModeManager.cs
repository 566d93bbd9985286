/*
 * Runs the arcade opponent-select screen. On start it makes sure the saved current and unlocked
 * opponent numbers exist, spawns a display prefab for the saved opponent, and fills the player's
 * five stat sliders from saved upgrade values. The Next and Previous buttons step a display
 * pointer and swap the displayed prefab. ToggleNextPreviousButton then refreshes the arrow
 * buttons, picks the opponent's five stat values, updates the badges and pushes those values to
 * the opponent sliders. The pointer and the unlocked number together decide which of three badges
 * shows.
 */
using UnityEngine;

public class ArcadeModeManager : MonoBehaviour {

	#region Variables Declaration Private

		/// <summary>
		/// Number of the opponent being shown, appended to the prefab path, so pointer 4 loads
		/// OpponentBoxer_ArcadeMode_4. DisplayOpponent overwrites it from PlayerPrefs.
		/// </summary>
		int pointer_CurrentOpponentDisplay = 1;
		bool lastOpponentUnlocked = true;
		GameObject opponentGB;
		/// <summary>
		/// Highest opponent number reached, read from the CurrentOpponentUnclocked key;
		/// ShowLockOnOff compares the pointer against it.
		/// </summary>
		int currentOpponent_Unlocked;
		/// <summary>
		/// Stat levels of the shown opponent in slider order: kick, combo, face punch, belly punch,
		/// ribs. ToggleNextPreviousButton replaces the whole array.
		/// </summary>
		int[] array_opponent_Upgrades = { 1, 1, 1, 1, 1 };

	#endregion

	#region Variables Declaration Public

		public GameObject sprite_Locked;
		public GameObject sprite_HereComesANewChallengeForYou;
		public GameObject sprite_Completed;
		public GameObject button_NextOpponent;
		public GameObject button_PreviousOpponent;
		public UISlider slider_Player_Kick;
		public UISlider slider_Player_Combo;
		public UISlider slider_Player_FacePunch;
		public UISlider slider_Player_BellyPunch;
		public UISlider slider_Player_RibsPunch;
		public UISlider slider_Opponent_Kick;
		public UISlider slider_Opponent_Combo;
		public UISlider slider_Opponent_FacePunch;
		public UISlider slider_Opponent_BellyPunch;
		public UISlider slider_Opponent_RibsPunch;

	#endregion

	#region Start Function

		void Start()
		{
        // Seeds both keys with 1 on first run, so DisplayOpponent never reads the 0 that GetInt
        // returns for a missing key.
        if (!PlayerPrefs.HasKey("CurrentOpponent"))
            PlayerPrefs.SetInt("CurrentOpponent", 1);
        if (!PlayerPrefs.HasKey("CurrentOpponentUnclocked"))
            PlayerPrefs.SetInt("CurrentOpponentUnclocked", 1);
			DisplayOpponent();
			// Must follow DisplayOpponent because it reads the pointer that DisplayOpponent loads,
			// and it is what first fills the opponent sliders.
			ToggleNextPreviousButton();
			SetPlayersFeaturesBar();
		}

	#endregion

	#region Desired Functions Private

		void SetPlayersFeaturesBar()
		{
			// Saved upgrade keys are read in the order 0, 3, 8, 4, 2 to feed kick, combo, face,
			// belly and ribs; a missing key gives 0. DontRequireReceiver stops a slider without
			// GetSliderValue from raising an error.
			slider_Player_Kick.SendMessage("GetSliderValue",PlayerPrefs.GetInt("PlayerUpgradation_0"),SendMessageOptions.DontRequireReceiver);
			slider_Player_Combo.SendMessage("GetSliderValue",PlayerPrefs.GetInt("PlayerUpgradation_3"),SendMessageOptions.DontRequireReceiver);
			slider_Player_FacePunch.SendMessage("GetSliderValue",PlayerPrefs.GetInt("PlayerUpgradation_8"),SendMessageOptions.DontRequireReceiver);
			slider_Player_BellyPunch.SendMessage("GetSliderValue",PlayerPrefs.GetInt("PlayerUpgradation_4"),SendMessageOptions.DontRequireReceiver);
			slider_Player_RibsPunch.SendMessage("GetSliderValue",PlayerPrefs.GetInt("PlayerUpgradation_2"),SendMessageOptions.DontRequireReceiver);
		}

		void SetOpponentFeaturesBar()
		{
			slider_Opponent_Kick.SendMessage("GetSliderValue",array_opponent_Upgrades [0],SendMessageOptions.DontRequireReceiver);
			slider_Opponent_Combo.SendMessage("GetSliderValue",array_opponent_Upgrades [1],SendMessageOptions.DontRequireReceiver);
			slider_Opponent_FacePunch.SendMessage("GetSliderValue",array_opponent_Upgrades [2],SendMessageOptions.DontRequireReceiver);
			slider_Opponent_BellyPunch.SendMessage("GetSliderValue",array_opponent_Upgrades [3],SendMessageOptions.DontRequireReceiver);
			slider_Opponent_RibsPunch.SendMessage("GetSliderValue",array_opponent_Upgrades [4],SendMessageOptions.DontRequireReceiver);
		}

		void SaveOpponentUpgradationValues()
		{
			// Stores the five opponent stats under keys numbered 1 to 5, one higher than their
			// array index.
			PlayerPrefs.SetInt("OpponentUpgradation_1",array_opponent_Upgrades [0]);
			PlayerPrefs.SetInt("OpponentUpgradation_2",array_opponent_Upgrades [1]);
			PlayerPrefs.SetInt("OpponentUpgradation_3",array_opponent_Upgrades [2]);
			PlayerPrefs.SetInt("OpponentUpgradation_4",array_opponent_Upgrades [3]);
			PlayerPrefs.SetInt("OpponentUpgradation_5",array_opponent_Upgrades [4]);
		}

	#endregion

	#region Desired Functions Public

		public void ButtonPressed_PreviousOpponent()
		{
			if(pointer_CurrentOpponentDisplay >= 1)
			{
				pointer_CurrentOpponentDisplay--;
				// The old display object is destroyed before the new one is made, so only one
				// opponent model shows at a time.
				Destroy(opponentGB);
				opponentGB = Instantiate(Resources.Load("Prefabs/Opponent/ArcadeModeOpponentDisplay/OpponentBoxer_ArcadeMode_" +  pointer_CurrentOpponentDisplay)) as GameObject;
			}
			// Runs even when the pointer did not move, so buttons, stats and badges match the
			// pointer after every press.
			ToggleNextPreviousButton();
		}

		public void ButtonPressed_NextOpponent()
		{
			if(pointer_CurrentOpponentDisplay < 8)
			{
				pointer_CurrentOpponentDisplay++;
				Destroy(opponentGB);
				opponentGB = Instantiate(Resources.Load("Prefabs/Opponent/ArcadeModeOpponentDisplay/OpponentBoxer_ArcadeMode_" +  pointer_CurrentOpponentDisplay)) as GameObject;
			}
			ToggleNextPreviousButton();
		}

		public void ButtonPressed_BackMenu()
		{
    Application.LoadLevel("CustomShop");
		}

		public void ButtonPressed_StartTheGame()
		{
			// Needs a scene object tagged AddMob; HideBanner is sent with the default options,
			// which expect a receiver.
			GameObject.FindGameObjectWithTag("AddMob").SendMessage("HideBanner");
			Application.LoadLevel("GamePlay");
		}

	#endregion

	#region Utility Functions private

	void DisplayOpponent()
		{
      pointer_CurrentOpponentDisplay = PlayerPrefs.GetInt("CurrentOpponent");
      currentOpponent_Unlocked = PlayerPrefs.GetInt("CurrentOpponentUnclocked");
	opponentGB = Instantiate(Resources.Load("Prefabs/Opponent/ArcadeModeOpponentDisplay/OpponentBoxer_ArcadeMode_" + pointer_CurrentOpponentDisplay)) as GameObject;
      
      ShowLockOnOff();
		}

		void ToggleNextPreviousButton()
		{
			// At either end only the arrow that would pass that end is hidden; the other arrow
			// keeps whatever state it had.
			if(pointer_CurrentOpponentDisplay == 1)
				button_PreviousOpponent.SetActive(false);
			else if(pointer_CurrentOpponentDisplay == 8)
				button_NextOpponent.SetActive(false);
			else
			{
				button_PreviousOpponent.SetActive(true);
				button_NextOpponent.SetActive(true);
			}


			#region Setting Opponent Features

			// Each opponent number has a fixed stat row, with totals rising from 5 for opponent 1
			// to 40 for opponent 8; opponent 7, for example, gives 7+8+7+6+7 = 35. A pointer
			// outside 1 to 8 leaves the previous row in place.
			if(pointer_CurrentOpponentDisplay == 1)
			{
				array_opponent_Upgrades = new int[]{1,1,1,1,1}; // 5
			}
			else if(pointer_CurrentOpponentDisplay == 2)
			{
				array_opponent_Upgrades = new int[]{2,1,3,2,1}; // 9
			}
			else if(pointer_CurrentOpponentDisplay == 3)
			{
				array_opponent_Upgrades = new int[]{3,2,4,2,2}; // 13
			}
			else if(pointer_CurrentOpponentDisplay == 4)
			{
				array_opponent_Upgrades = new int[]{3,3,4,2,3};
			}
			else if(pointer_CurrentOpponentDisplay == 5)
			{
				array_opponent_Upgrades = new int[]{5,3,5,3,2}; // 18
			}
			else if(pointer_CurrentOpponentDisplay == 6)
			{
				array_opponent_Upgrades = new int[]{5,6,5,4,4}; // 24
			}
			else if(pointer_CurrentOpponentDisplay == 7)
			{
				array_opponent_Upgrades = new int[]{7,8,7,6,7};
			}
			else if(pointer_CurrentOpponentDisplay == 8)
			{
				array_opponent_Upgrades = new int[]{8,9,7,8,8};
			}
		
			#endregion

			// Badges and sliders are refreshed only after the stat row is chosen, so the sliders
			// receive the new values.
			ShowLockOnOff();
			SetOpponentFeaturesBar();
		}

		void ShowLockOnOff()
		{
			// Example with unlocked = 3: pointer 3 shows the new-challenge badge, pointer 2 shows
			// Completed, and pointer 5 shows Locked. Exactly one of the three sprites is active
			// afterwards.
			if(pointer_CurrentOpponentDisplay == currentOpponent_Unlocked)
			{
				sprite_Locked.SetActive(false);
				sprite_Completed.SetActive(false);
				sprite_HereComesANewChallengeForYou.SetActive(true);
			}
			else if(pointer_CurrentOpponentDisplay <= currentOpponent_Unlocked)
			{
				sprite_Locked.SetActive(false);
				sprite_Completed.SetActive(true);
				sprite_HereComesANewChallengeForYou.SetActive(false);
			}
			else
			{
				sprite_Locked.SetActive(true);
				sprite_Completed.SetActive(false);
				sprite_HereComesANewChallengeForYou.SetActive(false);
			}
		}

		#endregion
}
