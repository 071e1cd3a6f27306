// The host's side, not Unity's API: what Unity's player loop does for the scripts here.
// Runs a frame, presses the screen, queues a physics contact, keeps prefabs out of the scene
// and clears the scene for a test.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(GameObject trigger, GameObject other)> contacts = new List<(GameObject, GameObject)>();
		static bool pressed;
		internal static int frame;

		// the objects active in the hierarchy, oldest first
		public static IEnumerable<GameObject> Scene => objects.Where(o => o.activeInHierarchy).ToList();

		public static void Press() { pressed = true; }

		public static void Contact(GameObject trigger, GameObject other) { contacts.Add((trigger, other)); }

		public static void KeepAsPrefab(GameObject prefab) { prefab.LeaveScene(); }

		public static void Reset()
		{
			objects.Clear();
			destroyed.Clear();
			coroutines.Clear();
			contacts.Clear();
			pressed = false;
			Time.timeScale = 1;
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0;
			PlayerPrefs.Reload();
			Social.reported.Clear();
		}

		public static void RunFrame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			Input.mouseDown = pressed;
			pressed = false;

			foreach ((GameObject trigger, GameObject other) in contacts.ToList())
				if (trigger.activeInHierarchy && other.inScene)
					foreach (MonoBehaviour script in Scripts(trigger))
						Message(script, "OnTriggerEnter2D", new object[] { other.GetComponent<Collider2D>() });
			contacts.Clear();

			foreach (MonoBehaviour script in Scene.SelectMany(Scripts).Where(s => !s.started).ToList())
			{
				script.started = true;
				Message(script, "Start", new object[0]);
			}
			// a started script runs if its object is active when its turn comes
			foreach (MonoBehaviour script in objects.ToList().SelectMany(Scripts))
				if (script.started && script.gameObject.activeInHierarchy) Message(script, "Update", new object[0]);

			foreach (Coroutine coroutine in coroutines.ToList().Where(c => !c.done))
			{
				if (!coroutine.owner.gameObject.activeInHierarchy) coroutine.done = true;
				else if (coroutine.Ready()) coroutine.Step();
			}
			coroutines.RemoveAll(c => c.done);

			foreach (GameObject gameObject in destroyed.Where(o => o.inScene).ToList())
			{
				gameObject.transform.SetParent(null);
				gameObject.LeaveScene();
			}
			destroyed.Clear();
			Input.mouseDown = false;
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject gameObject) => gameObject.components.OfType<MonoBehaviour>().ToList();

		// calls a message method, public or not, taking as many arguments as given; false where there is none
		internal static bool Message(MonoBehaviour script, string name, object[] args)
		{
			MethodInfo method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			if (method == null) return false;
			Call(() => method.Invoke(script, args), out _);
			return true;
		}

		// as in Unity, an exception in a script is logged and the frame goes on
		internal static bool Call<T>(Func<T> action, out T result)
		{
			try
			{
				result = action();
				return true;
			}
			catch (Exception e)
			{
				Debug.LogError((e as TargetInvocationException)?.InnerException ?? e);
				result = default;
				return false;
			}
		}
	}
}
