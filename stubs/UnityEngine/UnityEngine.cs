// A plain stand-in for the Unity engine, a host program that is not rebuilt here: only the members
// that the scripts, the example and the tests call. There is no renderer and no audio device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine {

	public class GameObject {

		public string name;
		public bool activeSelf = true;
		private List<Component> components = new List<Component> ();

		public GameObject (string name) { this.name = name; }

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public void SetActive (bool value) { activeSelf = value; }

		// Calls the method of that name, public or private, on each component that has it
		public void SendMessage (string methodName) {
			foreach (var component in components.ToArray ())
				component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke (component, null);
		}
	}

	public class Component {

		public GameObject gameObject;

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {

		// Runs the routine beside its caller; a yielded WWW is waited for before it goes on
		public void StartCoroutine (IEnumerator routine) {
			Task.Run (() => {
				while (routine.MoveNext ())
					(routine.Current as WWW)?.done.Wait ();
			});
		}
	}

	public class AudioClip {
		public string name;
	}

	// With no audio device the sound is over at once, so isPlaying stays false
	public class AudioSource : Component {

		public AudioClip clip;
		public bool isPlaying { get { return false; } }

		public void Play () { Console.WriteLine ("Play " + clip?.name); }
	}

	public class Animator : Component {

		private Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) { bools[name] = value; }

		public bool GetBool (string name) { return bools.GetValueOrDefault (name); }
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class SpriteRenderer : Component {
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public static class PlayerPrefs {

		private static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue) { return ints.GetValueOrDefault (key, defaultValue); }

		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Application {

		public static int loadedLevel;

		public static void LoadLevel (int index) {
			loadedLevel = index;
			Console.WriteLine ("Level " + index);
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Time {
		// The last frame's seconds, set by whoever runs the frames
		public static float deltaTime;
	}

	// An HTTP GET that starts at once, through the proxy that http_proxy names when it is made
	public class WWW {

		public string data;
		public string error;
		internal Task done;

		public WWW (string url) {
			var proxy = Environment.GetEnvironmentVariable ("http_proxy");
			var client = new HttpClient (new HttpClientHandler { Proxy = proxy == null ? null : new WebProxy (proxy) });
			done = client.GetStringAsync (url).ContinueWith (request => {
				if (request.IsFaulted) error = request.Exception.InnerException.Message;
				else data = request.Result;
			});
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Component {
		public Color color = new Color (1f, 1f, 1f, 1f);
	}
}
