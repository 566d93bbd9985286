// The example's start, doing the engine's part: it loads scene 0 and turns typed lines into what
// a player does, until the input ends or the game quits.
//   send OBJECT MESSAGE [NUMBER]   a button: the named active object's SendMessage
//   key KEYCODE                    holds that key down for one frame
//   wait SECONDS                   runs the frames of that much time
//   show                           the scene, then what a player sees or hears of each active object
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float number = 0;
		bool hasNumber = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		if (words.Length == 3 + (hasNumber ? 1 : 0) && words[0] == "send")
		{
			var target = GameObject.Find(words[1]);
			if (target == null)
				Console.WriteLine("No active object " + words[1]);
			else
				target.SendMessage(words[2], hasNumber ? number : (object)null);
			Engine.Frame();
		}
		else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
		{
			Engine.keys.Add(key);
			Engine.Frame();
			Engine.keys.Remove(key);
		}
		else if (words.Length == 2 && words[0] == "wait" && hasNumber)
			Engine.Wait(number);
		else if (words.Length == 1 && words[0] == "show")
			Show();
		else if (words.Length > 0)
			Console.WriteLine("Type: send OBJECT MESSAGE [NUMBER] | key KEYCODE | wait SECONDS | show");
	}

	static void Show()
	{
		Console.WriteLine("Scene " + Engine.scenes[Application.loadedLevel].name + (AdsManager.bannerShown ? ", banner shown" : ""));
		foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			string text = o.name;
			if (!o.transform.position.Equals(default(Vector3)))
				text += " at " + o.transform.position;
			if (!o.transform.localEulerAngles.Equals(default(Vector3)))
				text += " turned " + o.transform.localEulerAngles;
			foreach (var c in o.components)
				text += c switch
				{
					UILabel label when label.enabled => " label \"" + label.text + "\"",
					UISlider slider => " slider " + slider.sliderValue.ToString("0.###", CultureInfo.InvariantCulture),
					UISprite sprite => " sprite " + sprite.spriteName,
					Animator animator => string.Concat(animator.integers.Select(p => " " + p.Key + " " + p.Value)),
					Animation animation when animation.isPlaying => " animation playing",
					AudioSource audio => " volume " + audio.volume.ToString(CultureInfo.InvariantCulture) + ", sounds played " + audio.oneShotsPlayed,
					Renderer renderer => " texture " + renderer.material.mainTexture?.name,
					_ => ""
				};
			Console.WriteLine(text);
		}
	}
}
