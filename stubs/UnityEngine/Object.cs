// Stand-in for Unity's Object, Component and MonoBehaviour: names, Instantiate, Destroy,
// components and coroutines. No engine here; EngineHost runs the frames.
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		// copies the object with its children and components, names it NAME(Clone) and adds it to the scene
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = (original as GameObject).Copy();
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.SetActive(true);
			copy.JoinScene();
			return copy as T;
		}

		// removes the object and its children at the end of the frame
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject) EngineHost.destroyed.Add(gameObject);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

		internal virtual Component Copy(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// runs the routine at once to its first yield
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			EngineHost.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		// nothing uses Invoke, so there is nothing to cancel
		public void CancelInvoke() { }

		internal override Component Copy(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy(owner);
			copy.started = false;
			return copy;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object waitingOn;
		int frame;
		float resumeAt;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Ready()
		{
			if (waitingOn is WaitForSeconds) return Time.time >= resumeAt;
			if (waitingOn is Coroutine other) return other.done;
			return EngineHost.frame > frame;
		}

		internal void Step()
		{
			if (!EngineHost.Call(routine.MoveNext, out bool more) || !more)
			{
				done = true;
				return;
			}
			waitingOn = routine.Current;
			frame = EngineHost.frame;
			if (waitingOn is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
			if (waitingOn is IEnumerator nested) waitingOn = owner.StartCoroutine(nested);
		}
	}
}
