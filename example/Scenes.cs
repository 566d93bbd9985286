// The scenes and prefabs that the engine's scene files would hold, in the plainest form: a panel or
// a button is a bare object, the art is blank (one-second sound clips, empty textures). They are
// registered in the build order; LevelManagerGamePlay.Replay counts on GamePlay being index 5.
using System;
using UnityEngine;

/// <summary>
/// The tuple order in Register is the build index, so moving an entry changes what every LoadLevel
/// by number reaches.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Clearing first lets each test's Game.Load register again without appending a second copy
		// of every scene.
		Engine.scenes.Clear();
		Engine.scenes.AddRange(new (string, Action)[] { ("Intro", Intro), ("MainMenu", MainMenu), ("CustomShop", CustomShop), ("ArcadeMode", ArcadeMode), ("PracticeMode", PracticeMode), ("GamePlay", GamePlay), ("RingSelection", RingSelection), ("PlayerUpgradation", PlayerUpgradation) });
		Resources.prefabs["Prefabs/Opponent/OpponentBoxer_1"] = OpponentBoxer;
		Resources.prefabs["Prefabs/Opponent/OpponentBoxer_PracticeMode_1"] = OpponentBoxerPracticeMode;
		// The name is declared inside the loop body, so each builder keeps its own value. For i =
		// 3 it builds OpponentBoxer_ArcadeMode_3, not the last name of the loop.
		for (int i = 1; i <= 8; i++)
		{
			string name = "OpponentBoxer_ArcadeMode_" + i;
			// The builder runs on every Instantiate, so each call yields a new object with its own
			// Animator and display script.
			Resources.prefabs["Prefabs/Opponent/ArcadeModeOpponentDisplay/" + name] = () =>
			{
				var display = Obj(name);
				display.AddComponent<Animator>();
				display.AddComponent<PlayIdleOpponentAnimationInArcadeModeAndResize>();
				return display;
			};
		}
	}

	/// <summary>
	/// The GameObject constructor already adds the object to Engine.objects. Turning a fresh object
	/// off calls no OnEnable because it has no components yet.
	/// </summary>
	static GameObject Obj(string name, string tag = "Untagged", bool active = true)
	{
		var gameObject = new GameObject(name) { tag = tag };
		gameObject.SetActive(active);
		return gameObject;
	}

	/// <summary>
	/// The inspector's part: each reference field that the scene leaves empty gets a plain object
	/// named after the field; a slider carries the SliderTestScript that moves it, a sound is a
	/// blank clip.
	/// </summary>
	static T Fill<T>(T component)
	{
		// GetFields with no flags returns only public fields. The match on the field type is
		// exact, so a subclass of UILabel or any other type is left as it is.
		foreach (var field in typeof(T).GetFields())
		{
			// A reference set before Fill is kept, which is why the builders below assign shared
			// objects first. Value-type fields box to non-null, so numbers and flags are never
			// touched.
			if (field.GetValue(component) != null)
				continue;
			if (field.FieldType == typeof(GameObject))
				field.SetValue(component, Obj(field.Name));
			else if (field.FieldType == typeof(UILabel))
				field.SetValue(component, Obj(field.Name).AddComponent<UILabel>());
			else if (field.FieldType == typeof(UISprite))
				field.SetValue(component, Obj(field.Name).AddComponent<UISprite>());
			else if (field.FieldType == typeof(UISlider))
			{
				var slider = Obj(field.Name).AddComponent<UISlider>();
				slider.gameObject.AddComponent<SliderTestScript>().slider = slider;
				field.SetValue(component, slider);
			}
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(component, new AudioClip { name = field.Name, length = 1 });
		}
		// Returning the component lets a call chain on it, as Intro does to set its delay.
		return component;
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main looks for. Its AudioSource is the one whose volume
	/// Show and Game.Volume report.
	/// </summary>
	static GameObject MainCamera()
	{
		var camera = Obj("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return camera;
	}

	static void Intro()
	{
		var camera = MainCamera();
		// The Intro test measures from these starting points: camera at z -20 and figure at z -5.
		camera.transform.position = new Vector3(0, 3, -20);
		camera.AddComponent<CameraAutoAdjustmentInWelcomeScene>();
		var girl = Obj("IntroGirl", "IntroGirl");
		girl.transform.position = new Vector3(0, 0.758f, -5);
		girl.AddComponent<Animator>();
		girl.AddComponent<IntroGirlWalkingAnimationSpeedController>();
		// The 5-second delay is what the Intro test brackets: no loading screen at 4.1 seconds,
		// and one shown by 5.1.
		Fill(Obj("LoadMainMenu").AddComponent<LoadMainMenu>()).timeDelayedToLoadMainMenu = 5;
	}

	static void MainMenu()
	{
		MainCamera();
		var menu = Obj("MainMenuManager").AddComponent<MainMenuManager>();
		// It starts off, so OnEnable on its components runs only when the menu turns it on.
		menu.buttons_Exit = Obj("buttons_Exit", active: false);
		menu.buttons_Exit.AddComponent<AdsCallerInterstial>();
		menu.popUps_Help = Obj("popUps_Help", active: false);
		// Parenting the label under the popup means hiding popUps_Help also hides label_Help,
		// through activeInHierarchy.
		Fill(menu.popUps_Help.AddComponent<HelpPopUp>()).label_Help.transform.parent = menu.popUps_Help.transform;
		// Filled after both fields above are set, so Fill creates only the remaining ones.
		Fill(menu);
		// FindGameObjectWithTag compares tags exactly, so a lookup must use this spelling.
		var ads = Obj("AdMob", "AddMob");
		ads.AddComponent<AdsManager>();
		ads.AddComponent<AdsCaller>();
	}

	static void CustomShop()
	{
		Obj("CustomShopController").AddComponent<CustomShopController>().Loading = Obj("Loading", active: false);
	}

	static void ArcadeMode()
	{
		Fill(Obj("ArcadeModeManager").AddComponent<ArcadeModeManager>());
		var player = Obj("Player");
		player.AddComponent<Animator>();
		player.AddComponent<PlayIdleAnimationInArcadeMode>();
		Obj("AdMob", "AddMob").AddComponent<AdsManager>();
	}

	static void PracticeMode()
	{
		Obj("LevelManagerPM").AddComponent<LevelManagerPM>();
		var player = Obj("Player", "Player");
		player.AddComponent<Animator>();
		player.AddComponent<PlayerAnimtionController_PM>();
		player.AddComponent<AnimationController>();
		var controller = Obj("PracticeModeController").AddComponent<PracticeModeController>();
		// Set before Fill, which would otherwise give the controller a blank object named playerGB
		// instead of the tagged player.
		controller.playerGB = player;
		Fill(controller);
	}

	static void GamePlay()
	{
		var camera = MainCamera();
		camera.AddComponent<Animation>();
		var player = Obj("Player", "Player");
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		Fill(player.AddComponent<PlayerAnimtionController_GP>());
		var ring = Obj("Ring");
		// The player, ring and camera are assigned to both the level manager and the controller
		// before Fill, so both act on the same objects.
		var level = Obj("LevelManagerGP").AddComponent<LevelManagerGamePlay>();
		level.player = player;
		level.ring = ring;
		level.mainCam = camera.GetComponent<Camera>();
		level.gameComplete = Obj("gameComplete", active: false);
		Fill(level);
		var controller = Obj("GamePlayController").AddComponent<GamePlayController>();
		controller.playerGB = player;
		controller.ring = ring;
		Fill(controller);
	}

	static void RingSelection()
	{
		var manager = Obj("RingSelectionManager").AddComponent<RingSelectionManager>();
		manager.display_Ring = Obj("display_Ring");
		manager.display_Ring.AddComponent<Renderer>();
		for (int i = 0; i < 4; i++)
			manager.myTextures[i] = new Texture2D { name = "Ring_" + (i + 1) };
		Fill(manager);
	}

	static void PlayerUpgradation()
	{
		Fill(Obj("PlayerUpgradationManager").AddComponent<PlayerUpgradationManager>());
	}

	static GameObject OpponentBoxer()
	{
		var opponent = Obj("OpponentBoxer_1", "Opponent");
		opponent.AddComponent<Animator>();
		opponent.AddComponent<AudioSource>();
		var controller = opponent.AddComponent<OpponentAnimtionController_GP>();
		controller.punchParticle = Obj("punchParticle", active: false);
		// As a child it is destroyed along with the opponent, and it is hidden whenever the
		// opponent is.
		controller.punchParticle.transform.parent = opponent.transform;
		controller.punchParticle.AddComponent<ParticleSystem>();
		// OnlyDeactivate keeps the particle in the scene once it ends, so it can be turned on
		// again for the next hit.
		controller.punchParticle.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		Fill(controller);
		return opponent;
	}

	static GameObject OpponentBoxerPracticeMode()
	{
		var opponent = Obj("OpponentBoxer_PracticeMode_1", "Opponent");
		opponent.AddComponent<Animator>();
		opponent.AddComponent<OpponentAnimtionController_PM>();
		return opponent;
	}
}
