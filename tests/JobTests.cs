/*
 * Each test loads one scene afresh through Game and plays it with the same typed lines the console
 * takes. It then checks what is shown, the animator parameters, the saved values and which scene
 * is loaded. Time moves only through wait lines, counted in 0.02-second frames, and each send runs
 * one frame after its message, so every wait is chosen to land just before or just after a delay
 * ends. Game.Load clears the engine, the saved values and the ad counters before each test, but
 * Random.random and extra prefab entries carry over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, played from its start.</summary>
public class JobTests
{
	[Fact]
	public void IntroWalksTheFigureThenLoadsTheMainMenu()
	{
		Game.Load("Intro");
		// Waiting 4.1 seconds runs Math.Round(4.1 / 0.02) = 205 frames.
		Game.Play("wait 4.1");
		// Game.State reads Animator.integers directly and throws if the parameter was never set.
		Assert.Equal(1, Game.State("IntroGirl", "IntroGirlAnim"));
		Assert.Equal(-13.72, GameObject.Find("IntroGirl").transform.position.z, 2);
		float cameraZ = GameObject.Find("Main Camera").transform.position.z;
		Assert.InRange(cameraZ, -19.9f, -15.61f);
		Assert.False(Game.Shown("loadingScreen"));
		Game.Play("wait 1");
		// Absent at 4.1 seconds and shown by 5.1, which brackets the 5-second delay set in
		// Scenes.Intro.
		Assert.True(Game.Shown("loadingScreen"));
		Game.Play("wait 3.1");
		// The scene change happens at the start of the frame after LoadLevel is asked for.
		Assert.Equal("MainMenu", Game.Scene);
	}

	[Fact]
	public void MainMenuTogglesSoundOpensHelpAndStarts()
	{
		Game.Load("MainMenu");
		// The Ads test pins the banner's delay between 0.9 and 1.1 seconds, so 1.1 is enough here.
		Game.Play("wait 1.1");
		Assert.True(AdsManager.bannerShown);
		Game.Play("send MainMenuManager MainMenu_ButtonPressed_Sound");
		Assert.Equal((0, "Sound", 0f), (PlayerPrefs.GetInt("Sound_State"), Game.Get<UISprite>("soundBtn").spriteName, Game.Volume()));
		// Each press flips Sound_State, so two presses return to 1, SoundHover and full volume.
		Game.Play("send MainMenuManager MainMenu_ButtonPressed_Sound");
		Assert.Equal((1, "SoundHover", 1f), (PlayerPrefs.GetInt("Sound_State"), Game.Get<UISprite>("soundBtn").spriteName, Game.Volume()));
		// 0.98 seconds is 49 frames; the label and one-shot count checked below are what those
		// frames leave.
		Game.Play("send MainMenuManager MainMenu_ButtonPressed_Help", "wait 0.98");
		Assert.False(Game.Shown("buttons_MainMenu"));
		Assert.Equal("Earn coins", Game.Label("label_Help"));
		Assert.Equal(11, Game.Get<AudioSource>("Main Camera").oneShotsPlayed);
		Game.Play("send MainMenuManager ButtonPressed_MainMenu_Back");
		Assert.False(Game.Shown("popUps_Help"));
		Assert.True(Game.Shown("buttons_MainMenu"));
		Game.Play("send MainMenuManager MainMenu_ButtonPressed_Start");
		Assert.Equal("CustomShop", Game.Scene);
	}

	[Fact]
	public void ShopHubLeadsToEachScreen()
	{
		// SkillShop is the one button whose scene has a different name, PlayerUpgradation.
		foreach (var (button, scene) in new[] { ("ArcadeMode", "ArcadeMode"), ("PracticeMode", "PracticeMode"), ("RingSelection", "RingSelection"), ("SkillShop", "PlayerUpgradation") })
		{
			Game.Load("CustomShop");
			// Set by hand so that the check after the press shows the button hid it.
			AdsManager.bannerShown = true;
			Game.Play("wait 0.1");
			// Press runs no frame, so Loading can be seen before the next frame carries out the
			// pending scene change.
			Game.Press("CustomShopController", "CustiomShop_ButtonPressed_" + button);
			Assert.True(Game.Shown("Loading"));
			Assert.False(AdsManager.bannerShown);
			Game.Play("wait 0.1");
			Assert.Equal(scene, Game.Scene);
		}
		Game.Load("CustomShop");
		Game.Play("send CustomShopController ButtonPressed_BackMenu");
		Assert.Equal("MainMenu", Game.Scene);
	}

	static float[] Bars(string side)
	{
		// Game.Slider throws where a slider's object is inactive or missing, since Find then
		// returns null.
		return new[] { "Kick", "Combo", "FacePunch", "BellyPunch", "RibsPunch" }.Select(b => Game.Slider("slider_" + side + "_" + b)).ToArray();
	}

	[Fact]
	public void ArcadeModePagesThroughTheOpponents()
	{
		Game.Load("ArcadeMode");
		// These values pin which slot feeds which player bar: slot 0 kick, 3 combo, 8 face, 4
		// belly and 2 ribs, read back as 0.1 to 0.5.
		foreach (var (slot, level) in new[] { (0, 1), (3, 2), (8, 3), (4, 4), (2, 5) })
			PlayerPrefs.SetInt("PlayerUpgradation_" + slot, level);
		// The values are saved after the load but before the first frame, so Start reads them.
		Game.Play("wait 0.1");
		Assert.True(Game.Shown("sprite_HereComesANewChallengeForYou"));
		Assert.False(Game.Shown("sprite_Locked") || Game.Shown("sprite_Completed") || Game.Shown("button_PreviousOpponent"));
		Assert.Equal(new[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f }, Bars("Player"));
		Assert.Equal(new[] { 0.1f, 0.1f, 0.1f, 0.1f, 0.1f }, Bars("Opponent"));
		Assert.Equal(0, Game.State("OpponentBoxer_ArcadeMode_1", "OpponentState"));
		Assert.Equal(0, Game.State("Player"));
		Game.Play("send ArcadeModeManager ButtonPressed_NextOpponent");
		Assert.True(Game.Shown("sprite_Locked") && Game.Shown("button_PreviousOpponent") && Game.Shown("OpponentBoxer_ArcadeMode_2"));
		Assert.False(Game.Shown("sprite_HereComesANewChallengeForYou") || Game.Shown("OpponentBoxer_ArcadeMode_1"));
		Assert.Equal(new[] { 0.2f, 0.1f, 0.3f, 0.2f, 0.1f }, Bars("Opponent"));
		// Six more presses reach the eighth and last opponent, after 1 + 1 + 6 pages, where the
		// next button is hidden.
		for (int i = 0; i < 6; i++)
			Game.Play("send ArcadeModeManager ButtonPressed_NextOpponent");
		Assert.False(Game.Shown("button_NextOpponent"));
		Assert.Equal(new[] { 0.8f, 0.9f, 0.7f, 0.8f, 0.8f }, Bars("Opponent"));
		// With the saved value at 2, the reloaded first page shows Completed and the second shows
		// the new challenge.
		PlayerPrefs.SetInt("CurrentOpponentUnclocked", 2);
		// Each send runs a frame that loads the scene asked for during it, so the second send
		// already reaches the shop's controller.
		Game.Play("send ArcadeModeManager ButtonPressed_BackMenu", "send CustomShopController CustiomShop_ButtonPressed_ArcadeMode", "wait 0.1");
		Assert.True(Game.Shown("sprite_Completed"));
		Game.Play("send ArcadeModeManager ButtonPressed_NextOpponent");
		Assert.True(Game.Shown("sprite_HereComesANewChallengeForYou"));
		AdsManager.bannerShown = true;
		Game.Play("send ArcadeModeManager ButtonPressed_StartTheGame");
		Assert.False(AdsManager.bannerShown);
		Assert.Equal("GamePlay", Game.Scene);
		// No "has no receiver" line shows that every send in this test found its method.
		Assert.DoesNotContain("has no receiver", Game.output.ToString());
	}

	[Fact]
	public void RingSelectionShowsAndSavesTheRing()
	{
		Game.Load("RingSelection");
		Game.Play("wait 0.1");
		Assert.Equal("Ring_1", Game.Get<Renderer>("display_Ring").material.mainTexture.name);
		Assert.False(Game.Shown("button_Previous"));
		Game.Play("send RingSelectionManager ButtonPressed_NextRingDisplay");
		Assert.Equal("Ring_2", Game.Get<Renderer>("display_Ring").material.mainTexture.name);
		// The saved ring number is 1-based and matches the texture's name.
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedRing"));
		Assert.True(Game.Shown("button_Previous") && Game.Shown("button_Next"));
		Game.Play("send RingSelectionManager ButtonPressed_NextRingDisplay", "send RingSelectionManager ButtonPressed_NextRingDisplay", "send RingSelectionManager ButtonPressed_NextRingDisplay");
		Assert.Equal("Ring_4", Game.Get<Renderer>("display_Ring").material.mainTexture.name);
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedRing"));
		Assert.False(Game.Shown("button_Next"));
		Game.Play("send RingSelectionManager ButtonPressed_BackMenu");
		Assert.Equal("CustomShop", Game.Scene);
	}

	[Fact]
	public void SkillShopSellsAnUpgrade()
	{
		Game.Load("PlayerUpgradation");
		Game.Play("wait 0.1");
		// With no saved value the money starts at 1000.
		Assert.Equal("1000", Game.Label("label_DollarsInTotal"));
		var labels = new[] { "kickRight", "RibsPunch", "ComboPunch", "BellyLeft", "BellyRight", "KickLeft", "DownLeft", "DownRight", "FacePunch" };
		// The price is the factor times (level + 2). At level 1, kickRight costs 225 × 3 = 675,
		// leaving 325. At level 2 it costs 225 × 4 = 900, and RibsPunch at level 8 costs 219 × 10
		// = 2190.
		var factors = new[] { 225, 219, 323, 429, 531, 537, 547, 651, 818 };
		for (int i = 0; i < 9; i++)
		{
			Assert.Equal(1, PlayerPrefs.GetInt("PlayerUpgradation_" + i));
			Assert.EndsWith("( $ :" + factors[i] * 3 + ")", Game.Label("label_" + labels[i]));
			// An item is unlocked exactly when its price is at most the money: 675 ≤ 1000 shows
			// kickRight, while FacePunch at 2454 > 1000 shows its lock.
			Assert.Equal(factors[i] * 3 <= 1000, Game.Shown("sprite_" + labels[i]));
			Assert.Equal(factors[i] * 3 > 1000, Game.Shown("sprite_" + labels[i] + "Lock"));
		}
		Game.Play("send PlayerUpgradationManager ButtonPressed_kickRight");
		Assert.Equal("325", Game.Label("label_DollarsInTotal"));
		Assert.Equal((2, 325), (PlayerPrefs.GetInt("PlayerUpgradation_0"), PlayerPrefs.GetInt("Dollars_In_Total")));
		Assert.Equal(0.2f, Game.Slider("slider_KickRight"));
		Assert.Equal("kick Right ( $ :900)", Game.Label("label_kickRight"));
		// The shop is left and entered again so that Start reads the raised money.
		PlayerPrefs.SetInt("Dollars_In_Total", 100000);
		Game.Play("send PlayerUpgradationManager ButtonPressed_BackMenu", "send CustomShopController CustiomShop_ButtonPressed_SkillShop", "wait 0.1");
		for (int i = 0; i < 8; i++)
			Game.Play("send PlayerUpgradationManager ButtonPressed_RibsPunch");
		Assert.Equal((8, "Ribs Punch ( $ :2190)"), (PlayerPrefs.GetInt("PlayerUpgradation_1"), Game.Label("label_RibsPunch")));
		Game.Play("send PlayerUpgradationManager ButtonPressed_BackMenu");
		Assert.Equal("CustomShop", Game.Scene);
	}

	[Fact]
	public void FightIsWonByTenHits()
	{
		Game.Load("GamePlay");
		Game.Play("wait 2.1");
		Assert.Equal("39", Game.Label("timerLbl"));
		Assert.Equal(0.82, Game.Slider("slider_health_Player"), 3);
		// Press runs no frame, so the states set by the hit can be read before any frame moves
		// them on.
		Game.Press("LevelManagerGP", "DownCutLeft");
		Assert.Equal(37, Game.State("Player"));
		Assert.Equal(10, Game.State("OpponentBoxer_1", "OpponentState"));
		Assert.Equal(0.2f, Game.Volume());
		Game.Play("wait 0.3");
		Assert.True(Game.Shown("punchParticle"));
		Game.Play("wait 0.6");
		Assert.Equal(1f, Game.Volume());
		// Nine more face punches make ten hits with the first, emptying the opponent's bar and
		// winning the fight.
		for (int i = 0; i < 9; i++)
			Game.Play("send LevelManagerGP FacePunchLeft");
		Assert.True(Game.Shown("gameComplete") && Game.Shown("replay") && Game.Shown("backButtonToMainMenu"));
		Assert.False(Game.Shown("buttons") || Game.Shown("gameOver"));
		Assert.Equal(0, Game.Slider("slider_health_Opponent"));
		Assert.True(Game.Get<Animation>("Main Camera").isPlaying);
		Game.Play("wait 1.5");
		Assert.Equal(1, AdsManager.interstitials);
		Assert.Equal((34, 26), (Game.State("Player"), Game.State("OpponentBoxer_1", "OpponentState")));
		Game.Play("wait 1.5");
		Assert.True(GameObject.Find("Ring").transform.localEulerAngles.z < 0);
		Assert.False(Game.Shown("punchParticle"));
		// Forty more seconds outlasts the round clock, yet the won fight never switches to
		// gameOver.
		Game.Play("wait 40");
		Assert.False(Game.Shown("gameOver"));
		Assert.Equal(100, Game.State("OpponentBoxer_1", "OpponentState"));
		Game.Play("send LevelManagerGP Replay");
		// Index 5 depends on Scenes.Register keeping GamePlay sixth.
		Assert.Equal((5, "GamePlay"), (Application.loadedLevel, Game.Scene));
		Game.Play("send LevelManagerGP BackToMainMenuAfterGameOver");
		Assert.Equal("MainMenu", Game.Scene);
	}

	[Fact]
	public void FightControlsPauseAndDodge()
	{
		Game.Load("GamePlay");
		// With timeScale at 0 the 2-second wait still runs 100 frames, but scaled time stays put,
		// so timers and coroutines stand still.
		Game.Play("wait 0.5", "send GamePlayController ButtonPressed_Pause", "wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Shown("pauseMenu") && !Game.Shown("gamePlayButtons"));
		Assert.Equal(1, AdsManager.interstitials);
		Assert.Equal(0, Game.Slider("slider_health_Player"));
		Game.Play("send GamePlayController ButtonPressed_Resume");
		Assert.True(Time.timeScale == 1 && !Game.Shown("pauseMenu") && Game.Shown("gamePlayButtons"));
		var ring = GameObject.Find("Ring").transform;
		// The left button is pressed on every frame until the ring turns past 0, capped at 200
		// frames. Throughout, the opponent stays in state 39 or 50.
		for (int i = 0; i < 200 && ring.localEulerAngles.z <= 0; i++)
		{
			Game.Press("GamePlayController", "ButtonPressedMoveCameraLeft");
			Assert.Contains(Game.State("OpponentBoxer_1", "OpponentState"), new[] { 39, 50 });
			Game.Play("wait 0.02");
		}
		Game.Play("wait 1.1");
		float left = ring.localEulerAngles.z;
		Assert.InRange(left, 4.5f, 5.5f);
		// Pressing right until the ring drops below its left angle, then settling, brings it back
		// to about 0.
		for (int i = 0; i < 200 && ring.localEulerAngles.z >= left; i++)
			Game.Play("send GamePlayController ButtonPressedMoveCameraRight");
		Game.Play("wait 1.1");
		Assert.InRange(ring.localEulerAngles.z, -0.5f, 0.5f);
		Game.Play("send GamePlayController ButtonPressed_Pause", "send GamePlayController ButtonPressed_Replay");
		Assert.Equal((1, "GamePlay"), (Time.timeScale, Game.Scene));
		// The draws 0 and 2 feed the next two Random.Range calls; later calls fall back to
		// ordinary draws. Game.Load does not reset Random.random, so this object stays in place
		// after the test.
		Random.random = new Draws(0, 2);
		Game.Play("wait 2", "send GamePlayController ButtonPressedMoveCameraLeft", "wait 1.1", "send LevelManagerGP FacePunchLeft");
		Assert.Equal(0.9, Game.Slider("slider_health_Opponent"), 3);
		Game.Play("send GamePlayController ButtonPressed_Pause", "send GamePlayController ButtonPressed_Home");
		Assert.Equal((1, "MainMenu"), (Time.timeScale, Game.Scene));
	}

	[Fact]
	public void PracticeSparringExchangesBlows()
	{
		Game.Load("PracticeMode");
		Game.Play("wait 0.1");
		// Sends follow one frame apart, so each button overrides the last before its state's
		// one-second length ends.
		foreach (var (button, state) in new[] { ("DownCutLeft", 1), ("DownCutRight", 2), ("KneeKickLeft", 3), ("KneeKickRight", 4), ("BellyHit", 5), ("FacePunchLeft", 6), ("FacePunchRight", 7), ("Ribs", 8), ("ComboPunch", 12) })
		{
			Game.Play("send LevelManagerPM " + button);
			Assert.Equal((state, 10), (Game.State("Player"), Game.State("OpponentBoxer_PracticeMode_1", "OpponentState")));
		}
		Game.Play("wait 0.6");
		Assert.Equal(12, Game.State("Player"));
		Game.Play("wait 1.4");
		Assert.Equal((20, 7), (Game.State("Player"), Game.State("OpponentBoxer_PracticeMode_1", "OpponentState")));
	}

	[Fact]
	public void PracticeControlsReachThePlayer()
	{
		Game.Load("PracticeMode");
		Game.Play("wait 0.1", "send PracticeModeController ButtonPressed_Pause");
		Assert.True(Time.timeScale == 0 && Game.Shown("pauseMenu") && !Game.Shown("gamePlayButtons"));
		Assert.Equal(1, AdsManager.interstitials);
		Game.Play("send PracticeModeController ButtonPressed_Resume");
		Assert.True(Time.timeScale == 1 && Game.Shown("gamePlayButtons"));
		// A wait of 1.02 seconds is 51 frames, one frame past the one-second length every animator
		// state has here.
		foreach (var (button, state) in new[] { ("DownCutLeft", 1), ("KneeKickRight", 19), ("FacePunchLeft", 10), ("Ribs", 4) })
		{
			Game.Play("send PracticeModeController " + button);
			Assert.Equal(state, Game.State("Player"));
			Game.Play("wait 1.02");
			Assert.Equal(0, Game.State("Player"));
		}
		Game.Play("send PracticeModeController ButtonPressed_Pause", "send PracticeModeController ButtonPressed_Replay");
		Assert.Equal((1, "PracticeMode"), (Time.timeScale, Game.Scene));
		Game.Play("send PracticeModeController ButtonPressed_Pause", "send PracticeModeController ButtonPressed_Home");
		Assert.Equal((1, "MainMenu"), (Time.timeScale, Game.Scene));
	}

	[Fact]
	public void OpponentOffenceSpawnsAndAttacks()
	{
		// Scenes.Register only overwrites its own keys, so this entry survives the Game.Load
		// below.
		Resources.prefabs["Prefabs/Opponent/OpponentBoxer_0"] = () =>
		{
			var opponent = new GameObject("OpponentBoxer_0");
			opponent.AddComponent<Animator>();
			opponent.AddComponent<OpponentAnimtionController_PM>();
			return opponent;
		};
		// Game.Load appends Offence after the eight registered scenes and loads it.
		Game.Load("Offence", () =>
		{
			new GameObject("LevelManagerPM").AddComponent<LevelManagerPM>();
			var player = new GameObject("Player") { tag = "Player" };
			player.AddComponent<Animator>();
			player.AddComponent<AnimationController>();
			new GameObject("Manager").AddComponent<PlayerOpponentOffensiveDefensiveManager>();
		});
		Game.Play("wait 0.1");
		// The draw is read back from the log line printed for it, so the check holds whatever
		// Random.Range gave.
		string drawn = Game.output.ToString().Split("array_OpponentOffensive value : ")[1].Split('\n')[0];
		Assert.Equal(int.Parse(drawn), Game.State("OpponentBoxer_0", "OpponentState"));
		Assert.Equal(0.5f, GameObject.Find("OpponentBoxer_0").transform.localScale.x);
		Game.Play("send Manager BellyHit");
		Assert.Equal(5, Game.State("Player"));
		Assert.DoesNotContain("has no receiver", Game.output.ToString());
	}

	[Fact]
	public void AdsAreAskedForAfterStartAndOnEachEnable()
	{
		GameObject ads = null;
		Game.Load("Ads", () =>
		{
			ads = new GameObject("Ads");
			ads.AddComponent<AdsCaller>();
			ads.AddComponent<AdsCallerInterstial>();
		});
		// One interstitial is asked for during the load itself, because AddComponent on an active
		// object calls OnEnable.
		Assert.Equal(1, AdsManager.interstitials);
		Game.Play("wait 0.9");
		Assert.False(AdsManager.bannerShown);
		Game.Play("wait 0.2");
		Assert.True(AdsManager.bannerShown);
		Assert.Equal(2, AdsManager.interstitials);
		// Turning the object off and on runs OnEnable again, asking for a third.
		ads.SetActive(false);
		ads.SetActive(true);
		Assert.Equal(3, AdsManager.interstitials);
	}

	[Fact]
	public void EffectsEndThemselves()
	{
		GameObject burst = null, spark = null, timed = null, flash = null;
		Game.Load("Effects", () =>
		{
			burst = new GameObject("burst");
			burst.AddComponent<ParticleSystem>();
			burst.AddComponent<CFX_AutoDestructShuriken>();
			spark = new GameObject("spark");
			spark.AddComponent<ParticleSystem>();
			spark.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
			timed = new GameObject("timed");
			timed.AddComponent<DestroyThisGameObjestAfterSeconds>().timeDelayAmount = 3;
			flash = new GameObject("flash");
			flash.AddComponent<SelfDisablingAfter1Second>();
		});
		Game.Play("wait 0.4");
		Assert.True(Game.Shown("flash"));
		Game.Play("wait 0.2");
		Assert.False(Game.Shown("flash"));
		// Turning it on again restarts its timing, so it is still shown 0.4 seconds later.
		flash.SetActive(true);
		Game.Play("wait 0.4");
		Assert.True(Game.Shown("flash") && Game.Shown("burst") && Game.Shown("spark"));
		// At 2.2 seconds both particle systems, enabled at time 0, are past their one-second life.
		// burst is destroyed; spark is only turned off.
		Game.Play("wait 1.2");
		Assert.DoesNotContain(burst, Engine.objects);
		Assert.Contains(spark, Engine.objects);
		Assert.False(spark.activeSelf || flash.activeSelf);
		Assert.Contains(timed, Engine.objects);
		// timed is present at 2.2 seconds and gone by 3.1, which brackets its 3-second delay.
		Game.Play("wait 0.9");
		Assert.DoesNotContain(timed, Engine.objects);
	}
}
