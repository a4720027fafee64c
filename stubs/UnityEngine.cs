// Stand-in for the Unity engine: only the members that src/ calls, behaving as Unity documents them,
// and Engine, the host side that loads the scenes and runs the frames (the example and the tests drive it).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static int sceneFrames;
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<(MonoBehaviour behaviour, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static string nextScene;
		internal static int frame;
		static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action> ();

		// Runs the action on the main thread before the next frame.
		public static void Post (Action action)
		{
			posted.Enqueue (action);
		}

		public static void Load (string scene)
		{
			objects.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			nextScene = null;
			sceneFrames = 0;
			scenes [scene] ();
		}

		public static void Frame (float seconds)
		{
			while (posted.TryDequeue (out Action action))
				Guard (action);
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			foreach (MonoBehaviour b in live)
				b.Call ("Update");
			foreach (var i in invokes.ToArray ()) {
				if (i.at <= Time.time && invokes.Remove (i))
					i.behaviour.Call (i.method);
			}
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (c.frame < frame && c.wake <= Time.time)
					c.Step ();
			}
			keys.Clear ();
			sceneFrames++;
			if (nextScene != null)
				Load (nextScene);
		}

		// An exception in a script is logged and the frame goes on, as in Unity.
		internal static void Guard (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Debug.Log (e.InnerException ?? e);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal bool stopped;
		internal float wake;
		internal int frame;

		internal void Step ()
		{
			bool more = false;
			if (!stopped)
				Engine.Guard (() => more = routine.MoveNext ());
			if (!more || stopped) {
				Engine.coroutines.Remove (this);
				return;
			}
			frame = Engine.frame;
			wake = routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Object
	{
		public string name { get; set; }
	}

	public class Sprite : Object
	{
	}

	public class GameObject : Object
	{
		public readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent (typeof(Transform));
			foreach (Type type in components)
				AddComponent (type);
			Engine.objects.Add (this);
		}

		Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			// Each component keeps a copy of the name taken at creation, so renaming the object
			// later leaves its components' names unchanged, unlike Unity, where Component.name is
			// the object's name.
			component.name = name;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Only the flag changes; unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal object Call (string method)
		{
			object result = null;
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				Engine.Guard (() => result = m.Invoke (this, null));
			return result;
		}

		// The body runs at once, up to its first yield.
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Start (null, routine);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return Start (methodName, (IEnumerator)Call (methodName));
		}

		Coroutine Start (string methodName, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, name = methodName, routine = routine };
			Engine.coroutines.Add (c);
			c.Step ();
			return c;
		}

		// Stops every coroutine of that name on this behaviour, the calling one included, at its next yield.
		public void StopCoroutine (string methodName)
		{
			foreach (Coroutine c in Engine.coroutines.Where (c => c.owner == this && c.name == methodName))
				c.stopped = true;
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// The Animator methods have empty bodies in this stub, so parameters, triggers and Play
		/// change nothing, where Unity's Animator would drive state transitions.
		/// </summary>
		public void SetBool (string name, bool value)
		{
		}

		public void SetTrigger (string name)
		{
		}

		public void Play (string stateName, int layer)
		{
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Prints the object's name instead of playing a clip.
		/// </summary>
		public void Play ()
		{
			Console.WriteLine ("sound " + name);
		}

		public void Stop ()
		{
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Rigidbody : Component
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public static Vector2 Lerp (Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			return new Vector2 { x = a.x + (b.x - a.x) * t, y = a.y + (b.y - a.y) * t };
		}

		public static implicit operator Vector2 (Vector3 v) => new Vector2 { x = v.x, y = v.y };

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0f);
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return max <= min ? min : random.Next (min, max);
		}
	}

	public enum KeyCode
	{
		A, D, F, T, Escape
	}

	public static class Input
	{
		/// <summary>
		/// Engine.Frame clears keys after each frame, so a typed key reads as pressed for one frame
		/// only, unlike Unity, where GetKey stays true while the key is held.
		/// </summary>
		public static bool GetKey (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	// Kept in a file, so values outlast a restart: UNITY_PREFS, else .unityprefs in the user's home.
	public static class PlayerPrefs
	{
		static readonly string path = Environment.GetEnvironmentVariable ("UNITY_PREFS")
			?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".unityprefs");
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists (path)
			? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return Prefs.TryGetValue (key, out int value) ? value : 0;
		}

		/// <summary>
		/// Every SetInt rewrites the whole file at once, whereas Unity keeps changes in memory
		/// until PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			Prefs [key] = value;
			File.WriteAllLines (path, Prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static void Quit ()
		{
			Environment.Exit (0);
		}

		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser => Active.localUser;

		public static void ReportScore (long score, string board, Action<bool> callback) => Active.ReportScore (score, board, callback);

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) => Active.ReportProgress (achievementID, progress, callback);

		public static void ShowLeaderboardUI () => Active.ShowLeaderboardUI ();

		public static void ShowAchievementsUI () => Active.ShowAchievementsUI ();
	}

	// The Android bridge: prints each Java call that it is asked to make.
	public class AndroidJavaObject
	{
		readonly string java;

		public AndroidJavaObject (string className, params object[] args) : this (className, false)
		{
			Console.WriteLine ("java new " + className + "(" + string.Join (", ", args) + ")");
		}

		internal AndroidJavaObject (string java, bool quiet)
		{
			this.java = java;
		}

		public void Call (string methodName, params object[] args)
		{
			Console.WriteLine ("java " + java + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public T Call<T> (string methodName, params object[] args)
		{
			Call (methodName, args);
			return default(T);
		}

		public T GetStatic<T> (string fieldName)
		{
			string field = java + "." + fieldName;
			return (T)(typeof(T) == typeof(string) ? field : (object)new AndroidJavaObject (field, true));
		}

		public override string ToString ()
		{
			return java;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className, true)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene is swapped at the end of the frame.
		public static void LoadScene (string sceneName)
		{
			Engine.nextScene = sceneName;
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore (long score, string board, Action<bool> callback);

		void ReportProgress (string achievementID, double progress, Action<bool> callback);

		void ShowLeaderboardUI ();

		void ShowAchievementsUI ();
	}
}
