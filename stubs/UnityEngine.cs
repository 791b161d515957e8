// Stand-in for the Unity engine: not Unity, only the engine members that the game's scripts and the
// start call, and the engine's own part (scene loading, Awake/Start, frames, coroutines, messages and a
// printed screen) done plainly so that the scripts run in a console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public Transform transform { get { return this.gameObject.transform; } }

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.start_coroutine(routine);
		}
	}

	public class GameObject
	{
		public string name;
		public Transform transform;
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.activeSelf = true;
			// Every object gets a RectTransform in this stub, unlike Unity, where a plain
			// GameObject gets a Transform and only UI objects a RectTransform.
			this.transform = this.AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy { get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
			// scripts.
			this.activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		internal IEnumerable<MonoBehaviour> behaviours { get { return this.components.OfType<MonoBehaviour>(); } }

		// Calls the method on every script of this object, as a button's click does; arg is converted
		// to the method's parameter type.
		public void SendMessage(string method, object arg)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in this.behaviours.ToList())
			{
				MethodInfo info = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1));
				if (info == null)
				{
					continue;
				}
				received = true;
				Engine.call(behaviour, info, arg == null ? null : new object[] { Convert.ChangeType(arg, info.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + method + " has no receiver!");
			}
		}
	}

	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public Vector3 position;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform root { get { return this.parent == null ? this : this.parent.root; } }

		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		/// <summary>
		/// Unlike Unity, the object is not removed from its former parent's children, and a null
		/// parent throws here, where Unity detaches the object.
		/// </summary>
		public void SetParent(Transform parent)
		{
			this.parent = parent;
			parent.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;

		public Vector2 sizeDelta;
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Sprite
	{
		public string name;

		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1f;

		// No sound device here: playing is a no-op, the screen shows the volume.
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>
		/// A fixed "1.0" in this stub; Unity gives the version set in the player settings.
		/// </summary>
		public static string version = "1.0";

		public static void OpenURL(string url)
		{
			// Only prints the URL; Unity opens it with the platform's browser or handler.
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	// Kept in a file of key=value lines; Save writes it.
	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> all
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static string GetString(string key, string defaultValue)
		{
			return all.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			all[key] = value;
		}

		public static void DeleteAll()
		{
			all.Clear();
		}

		public static void Save()
		{
			File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	// The engine's own part: scenes, frames of game time, coroutines, messages and the printed screen.
	public static class Engine
	{
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		private static List<KeyValuePair<IEnumerator, float>> coroutines = new List<KeyValuePair<IEnumerator, float>>();
		private static float time;
		internal static int scene_to_load = -1;

		internal static void start_coroutine(IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
				{
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					coroutines.Add(new KeyValuePair<IEnumerator, float>(routine, time + (wait == null ? 0f : wait.seconds)));
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message);
			}
		}

		internal static void call(object target, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		// Builds a scene that SceneManager.LoadScene asked for: its objects, then every Awake, then every Start.
		private static void load_scene()
		{
			while (scene_to_load >= 0)
			{
				int scene = scene_to_load;
				scene_to_load = -1;
				objects = new List<GameObject>();
				coroutines = new List<KeyValuePair<IEnumerator, float>>();
				scenes[scene]();
				List<MonoBehaviour> behaviours = objects.SelectMany(o => o.behaviours).ToList();
				foreach (string step in new[] { "Awake", "Start" })
				{
					foreach (MonoBehaviour behaviour in behaviours)
					{
						// This stub runs Awake and Start on the scripts of inactive objects too;
						// Unity waits until such an object is activated.
						MethodInfo method = behaviour.GetType().GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
						if (method != null)
						{
							call(behaviour, method, null);
						}
					}
				}
			}
		}

		public static void send(string name, string method, string arg)
		{
			GameObject target = objects.FirstOrDefault(o => o.name == name);
			if (target == null)
			{
				Debug.LogError("no object " + name);
				return;
			}
			target.SendMessage(method, arg);
			load_scene();
		}

		// Runs game time in frames of 1/30 s, resuming each coroutine when its wait has passed.
		public static void wait(float seconds)
		{
			load_scene();
			float end = time + seconds;
			while (time < end)
			{
				time += 1f / 30f;
				List<KeyValuePair<IEnumerator, float>> running = coroutines;
				foreach (KeyValuePair<IEnumerator, float> routine in running.Where(r => r.Value <= time).ToList())
				{
					running.Remove(routine);
					start_coroutine(routine.Key);
				}
				load_scene();
			}
		}

		public static string screen()
		{
			StringBuilder screen = new StringBuilder();
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
			{
				Image image = o.GetComponent<Image>();
				Text text = o.GetComponent<Text>();
				AudioSource audio = o.GetComponent<AudioSource>();
				if (image == null && text == null && audio == null)
				{
					continue;
				}
				screen.Append(o.name);
				if (image != null && image.sprite != null)
				{
					screen.Append(" [" + image.sprite.name + "]");
				}
				if (text != null)
				{
					screen.Append(" \"" + text.text + "\"");
				}
				if (audio != null)
				{
					screen.Append(" (volume " + audio.volume + ")");
				}
				screen.AppendLine();
			}
			return screen.ToString();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// As in Unity, the scene is built once the current message or frame is over.
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.scene_to_load = sceneBuildIndex;
		}
	}
}
