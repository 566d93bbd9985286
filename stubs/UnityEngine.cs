// Stand-in for the game engine (UnityEngine), which can't be had outside its editor and player.
// It holds only the members that the game's scripts call, and the little that the example needs
// to drive them: registered scenes and prefabs, objects and components, frames of a fixed step and
// a held key. There is no renderer, physics or sound output; the animation clips are blank, so
// every animator state lasts one second.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the frames: first a scene load asked for since the last frame, then Start once before
	/// a component's first Update, then Update on every active, enabled component, then the Invoke
	/// timers and coroutines that are due on scaled time.
	/// </summary>
	public static class Engine
	{
		public const float step = 0.02f;
		public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool quit;
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static double time;
		internal static int pendingLevel = -1;

		public static void Reset()
		{
			objects.Clear();
			timers.Clear();
			keys.Clear();
			PlayerPrefs.values.Clear();
			time = 0;
			Time.timeScale = 1;
			pendingLevel = -1;
			quit = false;
		}

		/// <summary>Removes every object of the scene and builds the scene of that build index.</summary>
		public static void Load(int index)
		{
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			timers.Clear();
			Application.loadedLevel = index;
			Log("Loaded scene " + scenes[index].name);
			scenes[index].build();
		}

		public static void Frame()
		{
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
			time += step * Time.timeScale;
			for (bool again = true; again; )
			{
				again = false;
				foreach (var b in Behaviours())
					if (!b.started && b.isActiveAndEnabled)
					{
						b.started = again = true;
						Call(b, "Start");
					}
			}
			foreach (var b in Behaviours())
				if (b.started && b.isActiveAndEnabled)
					Call(b, "Update");
			// The margin lets a wait that is a whole number of steps end on its last step.
			foreach (var t in timers.ToList())
				if (!t.done && t.due <= time + 1e-5)
					t.Run();
			timers.RemoveAll(t => t.done);
		}

		/// <summary>Runs the frames of that many seconds, counted at the fixed step.</summary>
		public static void Wait(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / step) && !quit; i++)
				Frame();
		}

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).ToList();
		}

		/// <summary>
		/// Calls the named method of any access, static ones too, without a value where it takes
		/// none and with the value converted where it takes one. An exception is printed, as the
		/// engine does, and the frame goes on. Returns whether the target has the method.
		/// </summary>
		internal static bool Call(object target, string name, object value = null)
		{
			var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
			if (method == null)
				return false;
			try
			{
				var parameters = method.GetParameters();
				method.Invoke(target, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
			}
			catch (Exception e)
			{
				e = e.InnerException ?? e;
				Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
			return true;
		}
	}

	/// <summary>An Invoke timer (a method name) or a coroutine (a routine) of one component.</summary>
	internal class Timer
	{
		public MonoBehaviour owner;
		public string method;
		public IEnumerator routine;
		public double due;
		public float rate;
		public bool done;

		public void Run()
		{
			if (owner.gameObject.destroyed)
				done = true;
			else if (routine == null)
			{
				if (rate > 0)
					due += rate;
				else
					done = true;
				Engine.Call(owner, method);
			}
			else if (routine.MoveNext())
				due = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			else
				done = true;
		}
	}

	internal class Prefab : Object
	{
		public Func<GameObject> build;
	}

	public class Object
	{
		public string name;

		/// <summary>Builds a fresh copy of a prefab that Resources.Load returned.</summary>
		public static Object Instantiate(Object original)
		{
			return ((Prefab)original).build();
		}

		/// <summary>Removes the object and every object below it from the scene.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				foreach (var o in Engine.objects)
					if (o.transform.IsChildOf(gameObject.transform))
						o.destroyed = true;
				Engine.objects.RemoveAll(o => o.destroyed);
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy)
				Engine.Call(component, "OnEnable");
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Turning an object on calls OnEnable on its components; turning it off stops their coroutines.</summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (!value)
			{
				foreach (var t in Engine.timers)
					if (t.routine != null && t.owner.gameObject == this)
						t.done = true;
			}
			else if (activeInHierarchy)
			{
				foreach (var c in components.ToList())
					if (!(c is Behaviour b) || b.enabled)
						Engine.Call(c, "OnEnable");
			}
		}

		/// <summary>Calls the named method on every component of this object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var c in components.ToList())
				received |= Engine.Call(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		internal bool isActiveAndEnabled
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.timers.Add(new Timer { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			foreach (var t in Engine.timers)
				if (t.owner == this && t.method == methodName)
					t.done = true;
		}

		/// <summary>Runs the routine up to its first yield at once, then on at each due time.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			var timer = new Timer { owner = this, routine = routine };
			Engine.timers.Add(timer);
			timer.Run();
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
		}

		public static void print(object message)
		{
			Engine.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		/// <summary>Turns by angle degrees around the axis; the angles are added up, not wrapped.</summary>
		public void Rotate(Vector3 axis, float angle)
		{
			float length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			var e = localEulerAngles;
			localEulerAngles = new Vector3(e.x + axis.x / length * angle, e.y + axis.y / length * angle, e.z + axis.z / length * angle);
		}

		public bool IsChildOf(Transform other)
		{
			return this == other || parent != null && parent.IsChildOf(other);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString()
		{
			return $"({x:F2}, {y:F2}, {z:F2})";
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		public readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		/// <summary>A set parameter takes effect at once, so there is no transition to evaluate.</summary>
		public void Update(float deltaTime)
		{
		}

		public bool IsInTransition(int layerIndex)
		{
			return false;
		}

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}
	}

	public struct AnimatorStateInfo
	{
		public float length
		{
			get { return 1; }
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public int oneShotsPlayed;

		public void PlayOneShot(AudioClip clip)
		{
			oneShotsPlayed++;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Camera : Behaviour
	{
		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	/// <summary>Alive for its duration, one second, after its object is turned on.</summary>
	public class ParticleSystem : Component
	{
		double enabledAt;

		void OnEnable()
		{
			enabledAt = Engine.time;
		}

		public bool IsAlive(bool withChildren)
		{
			return Engine.time - enabledAt < 1;
		}
	}

	/// <summary>Saved values; they last while the program runs.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene is loaded when the current frame is over.</summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.name == name);
			if (index < 0)
				Engine.Log("Level '" + name + "' couldn't be loaded");
			else
				LoadLevel(index);
		}

		public static void OpenURL(string url)
		{
			Engine.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.Log("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Random
	{
		/// <summary>A test may hand in its own draws.</summary>
		public static System.Random random = new System.Random();

		/// <summary>The max is excluded.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Resources
	{
		public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		/// <summary>The prefab registered under that path, null where there is none.</summary>
		public static Object Load(string path)
		{
			return prefabs.TryGetValue(path, out var build) ? new Prefab { name = path, build = build } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Log(message);
		}
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
