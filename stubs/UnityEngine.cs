// A plain stand-in for the Unity engine, the host of the game's scripts, which is not rebuilt here.
// It holds only the members that the scripts call and the few that the host's part (the example, the tests) needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		protected bool destroyed;

		/// <summary>
		/// Marks the object at once, where Unity destroys it after the current Update loop; a
		/// destroyed component stays findable here, since GetComponent checks only its GameObject's
		/// flag.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component { }

	public class GameObject : Object {
		public Transform transform;
		private List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return destroyed ? null : components.OfType<T>().FirstOrDefault();
		}

		// Calls the method, public or not, on each component, as the engine sends Start, Update and animation events.
		public void SendMessage (string methodName) {
			foreach (Component component in components) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null && !destroyed) method.Invoke(component, null);
			}
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		private List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setter only; it adds this transform to the new parent's children but, unlike Unity,
		/// never takes it from an old parent's list.
		/// </summary>
		public Transform parent {
			set { value.children.Add(this); }
		}

		public Transform FindChild (string name) {
			return children.Find(child => child.gameObject.name == name);
		}

		public IEnumerator GetEnumerator () {
			return children.GetEnumerator();
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public static class Mathf {
		public static float Abs (float f) { return MathF.Abs(f); }
		public static float Ceil (float f) { return MathF.Ceiling(f); }
		public static float Floor (float f) { return MathF.Floor(f); }
		public static float Clamp (float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static float horizontal;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static float GetAxis (string axisName) { return axisName == "Horizontal" ? horizontal : 0; }
	}

	public static class Screen {
		/// <summary>
		/// Writable here, like Time.deltaTime, so callers can set it; in Unity both are read-only.
		/// </summary>
		public static int width;
	}

	public static class Time {
		public static float deltaTime;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Rigidbody2D : Component {
		bool sleeping;
		public void Sleep () { sleeping = true; }
		public void WakeUp () { sleeping = false; }
		public bool IsSleeping () { return sleeping; }
	}

	public class Animator : Component {
		public void SetTrigger (string name) {
			Console.WriteLine(gameObject.name + ": animator trigger " + name);
		}
	}

	public static class Application {
		public static void OpenURL (string url) {
			Console.WriteLine("open " + url);
		}
	}

	public class WWW {
		public static string EscapeURL (string s) {
			return System.Net.WebUtility.UrlEncode(s);
		}
	}
}
