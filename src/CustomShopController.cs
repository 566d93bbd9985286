/*
 * Handles the shop-screen buttons. Each of the four mode buttons hides the ad banner, shows the
 * Loading object, then loads its scene by name; the back button loads MainMenu without either
 * step.
 */
using UnityEngine;

public class CustomShopController : MonoBehaviour 
{
	public GameObject Loading;

	public  void CustiomShop_ButtonPressed_ArcadeMode()
	{
    AdsManager.HideBanner();
		Loading.SetActive(true);
		Application.LoadLevel("ArcadeMode");
	}

	public  void CustiomShop_ButtonPressed_PracticeMode()
	{
    AdsManager.HideBanner();
		Loading.SetActive(true);
		Application.LoadLevel("PracticeMode");
	}

	public  void CustiomShop_ButtonPressed_RingSelection()
	{
    AdsManager.HideBanner();
		Loading.SetActive(true);
		Application.LoadLevel("RingSelection");
	}

	public  void CustiomShop_ButtonPressed_SkillShop()
	{
    AdsManager.HideBanner();
		Loading.SetActive(true);
		Application.LoadLevel("PlayerUpgradation");
	}

	public void ButtonPressed_BackMenu()
	{
    Application.LoadLevel("MainMenu");
	}
}
