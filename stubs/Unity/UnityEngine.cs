// Stand-in for the Unity engine (UnityEngine), which can't run here: objects and components,
// coroutines on a stand-in clock, the speaker, the web requests and the Android device, with only
// the members the game's scripts call. What the engine would show or do is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void DestroyObject (Object obj)
		{
			Console.WriteLine ("Destroyed: " + obj.name);
			if (obj is GameObject gameObject)
				gameObject.SetActive (false);
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform> ();
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		/// <summary>Adds the component and calls its Awake, as the engine does.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			SendMessage (component, "Awake");
			return component;
		}

		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		/// <summary>Calls the method of that name on every component that has one.</summary>
		public void SendMessage (string methodName)
		{
			foreach (Component component in components.ToArray ())
				SendMessage (component, methodName);
		}

		static void SendMessage (Component component, string methodName)
		{
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			method?.Invoke (component, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;
	}

	public class RectTransform : Transform
	{
		public Vector3 anchoredPosition;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the coroutine to its end before returning: null waits one frame and WaitForSeconds
		/// its seconds on the stand-in clock; a nested coroutine or WWW has already finished.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			while (routine.MoveNext ()) {
				if (routine.Current is WaitForSeconds wait)
					Time.time += wait.seconds;
				else if (routine.Current == null)
					Time.time += Time.deltaTime;
			}
			return new Coroutine ();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return 1 / 60f; } }
		public static float timeSinceLevelLoad { get { return time; } }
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

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>Placeholder art: a blank image with a name.</summary>
	public class Sprite : Object
	{
	}

	public class Animator : Behaviour
	{
		public void SetBool (string parameter, bool value)
		{
			Console.WriteLine (gameObject.name + " animator: " + parameter + " = " + value);
		}
	}

	/// <summary>Placeholder sound: a blank clip with a name.</summary>
	public class AudioClip : Object
	{
	}

	/// <summary>The speaker: prints the name of the clip it plays.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("Sound: " + clip.name);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static string version { get { return "1.0"; } }
		public static string bundleIdentifier { get { return "com.example.cardchest"; } }

		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit");
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("Application.OpenURL: " + url);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>An int from min up to max, max excluded.</summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser { get; set; }

		/// <summary>The sign-in service: the report is printed with the stand-in clock's time.</summary>
		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine ("Social.ReportProgress(" + achievementID + ", " + progress + ") at " + Time.time.ToString ("0.00") + "s");
			callback (true);
		}
	}

	/// <summary>A form-urlencoded POST body.</summary>
	public class WWWForm
	{
		readonly List<string> fields = new List<string> ();

		public void AddField (string fieldName, string value)
		{
			fields.Add (Uri.EscapeDataString (fieldName) + "=" + Uri.EscapeDataString (value));
		}

		public void AddField (string fieldName, int value)
		{
			AddField (fieldName, value.ToString ());
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes (string.Join ("&", fields)); } }
	}

	/// <summary>A real HTTP POST, finished when the constructor returns.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		public string text { get; }
		public string error { get; }

		public WWW (string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage request = new HttpRequestMessage (HttpMethod.Post, url);
			request.Content = new ByteArrayContent (postData);
			request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue ("application/x-www-form-urlencoded");
			foreach (KeyValuePair<string, string> header in headers)
				request.Headers.TryAddWithoutValidation (header.Key, header.Value);
			try {
				HttpResponseMessage response = client.Send (request);
				text = response.Content.ReadAsStringAsync ().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}
	}

	/// <summary>The Android device: there is no Java here, so each call prints itself.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject (string className, params object[] args) : this (className)
		{
			Console.WriteLine ("Android: new " + className + "(" + string.Join (", ", args) + ")");
		}

		internal AndroidJavaObject (string className)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			Console.WriteLine ("Android: " + className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		/// <summary>Answers with this object where an object is asked for, as the intent's setters do.</summary>
		public T Call<T> (string methodName, params object[] args)
		{
			Call (methodName, args);
			return this is T self ? self : default(T);
		}

		public override string ToString ()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}

		/// <summary>A static field stands for itself: its full name, or an object of that name.</summary>
		public T GetStatic<T> (string fieldName)
		{
			string path = className + "." + fieldName;
			return (T)(typeof(T) == typeof(string) ? (object)path : new AndroidJavaObject (path));
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			listeners.Add (call);
		}

		public void RemoveAllListeners ()
		{
			listeners.Clear ();
		}

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ())
				call ();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		string userName { get; }
		void Authenticate (Action<bool> callback);
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Named by a using of the game's scripts; nothing of it is called.</summary>
	public static class SceneManager
	{
	}
}
