using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene of the example afresh and plays it with the example's own lines.</summary>
static class Game
{
	public static StringWriter output;

	public static void Load(string scene, Action build = null)
	{
		Engine.Reset();
		AdsManager.bannerShown = false;
		AdsManager.interstitials = 0;
		LevelManagerGamePlay.isPlayerDodging = false;
		OpponentAnimtionController_GP.isOpponentDodging = false;
		Console.SetOut(output = new StringWriter());
		Scenes.Register();
		if (build != null)
			Engine.scenes.Add((scene, build));
		Engine.Load(Engine.scenes.FindIndex(s => s.name == scene));
	}

	public static void Play(params string[] lines)
	{
		foreach (var line in lines)
			Program.Run(line);
	}

	/// <summary>A button press without the frame that the example's send runs after it.</summary>
	public static void Press(string name, string message)
	{
		GameObject.Find(name).SendMessage(message);
	}

	public static string Scene
	{
		get { return Engine.scenes[Application.loadedLevel].name; }
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static int State(string name, string parameter = "PlayerState")
	{
		return Get<Animator>(name).integers[parameter];
	}

	public static float Slider(string name)
	{
		return Get<UISlider>(name).sliderValue;
	}

	public static string Label(string name)
	{
		return Get<UILabel>(name).text;
	}

	public static float Volume(string name = "Main Camera")
	{
		return Get<AudioSource>(name).volume;
	}
}

/// <summary>Hands the engine's Random.Range the given draws first, in order.</summary>
class Draws : System.Random
{
	readonly Queue<int> draws;

	public Draws(params int[] draws)
	{
		this.draws = new Queue<int>(draws);
	}

	public override int Next(int minValue, int maxValue)
	{
		return draws.Count > 0 ? draws.Dequeue() : base.Next(minValue, maxValue);
	}
}
