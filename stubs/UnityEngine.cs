// Stand-in for Unity's engine, which no registry serves outside its own player: only the members
// that src/ and the start (example/) call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine {

	public class Object {
		bool destroyed;

		/// <summary>
		/// Marks the object at once, unlike Unity, which defers destruction until after the current
		/// frame's update loop.
		/// </summary>
		public static void Destroy(Object obj) { obj.destroyed = true; }

		// As in the engine, a destroyed object, or a component of one, equals null.
		static bool Gone(Object obj) {
			return (object)obj == null || obj.destroyed || obj is Component && Gone(((Component)obj).gameObject);
		}

		public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
	}

	public class GameObject : Object {
		public string name;
		bool active = true;
		List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; }

		// Made on first use, so that a RectTransform added before takes its place.
		public Transform transform { get { return GetComponent<Transform>() ?? AddComponent<Transform>(); } }

		public bool activeInHierarchy {
			get { return this != null && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() {
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage(string methodName) {
			if (!activeInHierarchy)
				return;
			foreach (var component in components) {
				// A message that no component has is skipped silently here, whereas Unity by
				// default logs an error when nothing receives it.
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component { }
	public class Transform : Component { public Transform parent; public Vector3 localPosition; }
	public class RectTransform : Transform { }
	public class BoxCollider : Component { public Vector3 size; }
	public class ExecuteInEditMode : Attribute { }

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public void Set(float newX, float newY) { x = newX; y = newY; }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	}

	public struct Vector3 {
		public static readonly Vector3 zero;
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public static class Mathf { public static float Sqrt(float f) { return (float)Math.Sqrt(f); } }
	public struct Touch { public Vector2 position; }
	public enum KeyCode { None, Escape }

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public static class Time { public static float deltaTime; }
	public static class Screen { public static int width, height; }
	public static class Debug { public static void Log(object message) { Console.Error.WriteLine(message); } }

	public static class Application {
		public static int loadedLevel;
		public static event Action quitting;

		/// <summary>
		/// The level changes at once here, whereas Unity loads it after the current frame.
		/// </summary>
		public static void LoadLevel(int index) { loadedLevel = index; }
		public static void OpenURL(string url) { Console.WriteLine(url); }

		public static void Quit() {
			if (quitting != null)
				quitting();
		}
	}

	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = File.Exists(file)
			? File.ReadAllLines(file).ToDictionary(line => line.Split('\t')[0], line => line.Split('\t')[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static string GetString(string key) { return HasKey(key) ? prefs[key] : ""; }

		public static void SetString(string key, string value) {
			prefs[key] = value;
			// Every change is written to the file at once, whereas Unity's PlayerPrefs writes to
			// disk on Save or on quitting.
			File.WriteAllLines(file, prefs.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}
}
