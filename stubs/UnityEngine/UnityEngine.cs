// Stand-in for the Unity engine, with its JNI bridge.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
	public class MonoBehaviour {
		public GameObject gameObject;

		/// <summary>
		/// Runs the routine on a new thread and sleeps for each WaitForSeconds, unlike Unity, which
		/// steps coroutines on the main thread once per frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			new Thread(() => {
				while (routine.MoveNext()) {
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					if (wait != null) {
						Thread.Sleep((int)(wait.seconds * 1000));
					}
				}
			}).Start();
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class GameObject {
		private static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
		private List<MonoBehaviour> components = new List<MonoBehaviour>();

		public string name;

		public GameObject(string name) {
			this.name = name;
			objects[name] = this;
		}

		public static GameObject Find(string name) {
			// An unknown name throws here, unlike Unity, which returns null.
			return objects[name];
		}

		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Invoke(component, "Awake");
			return component;
		}

		public void SendMessage(string methodName, params object[] value) {
			foreach (MonoBehaviour component in components) {
				Invoke(component, methodName, value);
			}
		}

		private static void Invoke(MonoBehaviour component, string methodName, params object[] value) {
			for (Type type = component.GetType(); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke(component, value);
					return;
				}
			}
		}
	}

	public enum RuntimePlatform {
		LinuxEditor,
		Android
	}

	public static class Application {
		public static RuntimePlatform platform;
	}

	public static class PlayerPrefs {
		private static Dictionary<string, string> values = new Dictionary<string, string>();

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static string GetString(string key) {
			// A missing key throws here, unlike Unity, which returns a default value.
			return values[key];
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}
	}

	public class AndroidJavaObject {
		private object instance;

		internal AndroidJavaObject(object instance) {
			this.instance = instance;
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			return Call<T>(methodName, args);
		}

		public void Call(string methodName, params object[] args) {
			Call<object>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args) {
			object result = (instance as Type ?? instance.GetType()).GetMethod(methodName).Invoke(instance, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(result) : (T)result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(Type.GetType(className, true)) {
		}
	}
}
