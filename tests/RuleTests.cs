/*
 * Drives whole scenes through a scripted harness and checks what results. Game.Load picks a scene
 * and Game.Play runs its steps in order: waits in seconds, messages sent to named objects, and key
 * presses. The assertions then read shown objects, labels, sliders, saved prefs, state numbers and
 * the text log in Game.output. Static values such as AdsManager.interstitials and Engine.quit are
 * read across the steps of a single test.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void IntroSkipShowsTheLoadingScreenAtOnce()
	{
		Game.Load("Intro");
		Game.Play("wait 0.1", "send LoadMainMenu ButtonPressed_Skip");
		Assert.True(Game.Shown("loadingScreen"));
		// At a total of 3.0 seconds (0.1 + 2.9) the scene is still Intro, so the loading screen
		// stays up before the switch.
		Game.Play("wait 2.9");
		Assert.Equal("Intro", Game.Scene);
		// At 3.2 seconds the scene has become MainMenu, so the switch falls between 3.0 and 3.2
		// seconds.
		Game.Play("wait 0.2");
		Assert.Equal("MainMenu", Game.Scene);
	}

	[Fact]
	public void MainMenuExitPromptAndPages()
	{
		Game.Load("MainMenu");
		Game.Play("wait 1.1", "key Escape");
		Assert.True(Game.Shown("buttons_Exit") && !Game.Shown("buttons_MainMenu"));
		// With the exit prompt open the banner is hidden, and answering No brings it back.
		Assert.False(AdsManager.bannerShown);
		Assert.Equal(2, AdsManager.interstitials);
		Game.Play("send MainMenuManager No");
		Assert.True(!Game.Shown("buttons_Exit") && Game.Shown("buttons_MainMenu"));
		Assert.True(AdsManager.bannerShown);
		Game.Play("send MainMenuManager TryThis", "send MainMenuManager MainMenu_ButtonPressed_RateUs", "send MainMenuManager MainMenu_ButtonPressed_Facebook");
		// Each of the three buttons logs one OpenURL line, and splitting on that marker gives 3 +
		// 1 = 4 pieces.
		Assert.Equal(4, Game.output.ToString().Split("OpenURL https://").Length);
		Game.Play("send MainMenuManager Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ShopUnlocksOnAnExactBalanceAndRefusesTooLittleMoney()
	{
		Game.Load("PlayerUpgradation");
		// The balance is set before the first wait so that the screen reads it on its first
		// update.
		PlayerPrefs.SetInt("Dollars_In_Total", 657);
		Game.Play("wait 0.1");
		Assert.True(Game.Shown("sprite_RibsPunch") && !Game.Shown("sprite_RibsPunchLock"));
		Assert.True(!Game.Shown("sprite_kickRight") && Game.Shown("sprite_kickRightLock"));
		Game.Play("send PlayerUpgradationManager ButtonPressed_kickRight");
		Assert.Contains("Not Enough Money !", Game.output.ToString());
		// The refused purchase leaves level 1 and the full 657.
		Assert.Equal((1, 657), (PlayerPrefs.GetInt("PlayerUpgradation_0"), PlayerPrefs.GetInt("Dollars_In_Total")));
		Assert.Equal(("657", 0.1f), (Game.Label("label_DollarsInTotal"), Game.Slider("slider_KickRight")));
		Game.Play("send PlayerUpgradationManager ButtonPressed_RibsPunch");
		// Buying RibsPunch spends exactly 657, so the balance lands on 0 and a balance equal to
		// the price is enough.
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("PlayerUpgradation_1"), PlayerPrefs.GetInt("Dollars_In_Total")));
		// With 0 left, the item shows as locked again.
		Assert.True(Game.Shown("sprite_RibsPunchLock"));
	}

	[Fact]
	public void FightHoldsAttacksOffWhileThePlayerTakesAHit()
	{
		Game.Load("GamePlay");
		Game.Play("wait 1.1", "send LevelManagerGP FacePunchLeft");
		Assert.Equal(10, Game.State("Player"));
		// The first punch leaves the opponent's health at full.
		Assert.Equal(1, Game.Slider("slider_health_Opponent"));
		Game.Play("wait 0.8", "send LevelManagerGP FacePunchLeft");
		// After another 0.8 seconds the same punch lands and lowers the opponent's health to 0.9,
		// checked to three decimals.
		Assert.Equal(0.9, Game.Slider("slider_health_Opponent"), 3);
	}

	[Fact]
	public void FightIsLostWhenThePlayerHealthRunsOut()
	{
		Game.Load("GamePlay");
		Game.Play("wait 5");
		Assert.True(Game.Shown("button_ComboPunch"));
		Game.Play("wait 1");
		Assert.False(Game.Shown("button_ComboPunch"));
		Assert.False(Game.Shown("gameOver"));
		Game.Play("wait 18");
		Assert.True(Game.Shown("gameOver") && Game.Shown("replay") && Game.Shown("backButtonToMainMenu"));
		Assert.False(Game.Shown("buttons") || Game.Shown("gameComplete"));
		Game.Play("wait 0.6");
		Assert.Equal(1, AdsManager.interstitials);
		// By 24.6 seconds one interstitial has been counted.
		Assert.Equal((26, 18), (Game.State("Player"), Game.State("OpponentBoxer_1", "OpponentState")));
	}

	[Fact]
	public void PracticeFightHasNoTimerAndNoDamage()
	{
		Game.Load("GamePlay");
		// The flag is set after Load and before the first wait.
		GameObject.Find("LevelManagerGP").GetComponent<LevelManagerGamePlay>().isPraticeMode = true;
		Game.Play("wait 2", "send LevelManagerGP FacePunchLeft");
		Assert.False(Game.Get<UILabel>("timerLbl").enabled);
		Assert.True(Game.Shown("backButtonToMainMenu"));
		Assert.Equal((1f, 1f), (Game.Slider("slider_health_Player"), Game.Slider("slider_health_Opponent")));
		Game.Play("wait 45");
		Assert.False(Game.Shown("gameOver"));
		Assert.True(Game.Shown("buttons"));
	}

	[Fact]
	public void PracticeControlsAreLockedWhileBusyOrDefensive()
	{
		Game.Load("PracticeMode");
		Game.Play("wait 0.1", "send PracticeModeController DownCutLeft", "send PracticeModeController BellyHit");
		// DownCutLeft leaves the player in state 1, and BellyHit is ignored.
		Assert.Equal(1, Game.State("Player"));
		Game.Play("wait 1", "send Player PlayerCurrentState 11", "send PracticeModeController BellyHit");
		// Forcing state 11 also blocks BellyHit.
		Assert.Equal(11, Game.State("Player"));
		Game.Play("wait 1", "send PracticeModeController BellyHit");
		// One second later BellyHit is accepted and gives state 5.
		Assert.Equal(5, Game.State("Player"));
	}

	[Fact]
	public void SoundTurnedOffInTheMenuSilencesTheFight()
	{
		Game.Load("MainMenu");
		Game.Play("wait 0.1", "send MainMenuManager MainMenu_ButtonPressed_Sound", "send MainMenuManager MainMenu_ButtonPressed_Start");
		Game.Play("send CustomShopController CustiomShop_ButtonPressed_ArcadeMode", "send ArcadeModeManager ButtonPressed_StartTheGame", "wait 2");
		Assert.Equal("GamePlay", Game.Scene);
		Game.Press("LevelManagerGP", "DownCutLeft");
		Assert.Equal(37, Game.State("Player"));
		Assert.Equal(1f, Game.Volume());
		// The menu sound toggle carries into the fight: the volume reads 1, yet neither source
		// plays a one-shot.
		Assert.Equal((0, 0), (Game.Get<AudioSource>("Player").oneShotsPlayed, Game.Get<AudioSource>("OpponentBoxer_1").oneShotsPlayed));
	}
}
