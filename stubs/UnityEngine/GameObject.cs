// Stand-in for Unity's GameObject and Transform: the scene's objects, their components,
// hierarchy, activity, lookups by name and tag, and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		GameObject() { }

		// joins the scene; a RectTransform in the list becomes the object's transform
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			foreach (Type type in components.Where(type => !typeof(Transform).IsAssignableFrom(type))) AddComponent(type);
			JoinScene();
		}

		public bool activeInHierarchy => inScene && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		// calls the method of that name, public or not, on each script of this object
		public void SendMessage(string methodName, object value = null)
		{
			object[] args = { value };
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				received |= EngineHost.Message(script, methodName, args) || EngineHost.Message(script, methodName, new object[0]);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Only whole names match here; Unity's Find also reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => EngineHost.Scene.FirstOrDefault(o => o.name == name);
		/// <summary>
		/// A tag with no active objects, even one never defined, gives an empty array here, unlike
		/// Unity, which throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.Scene.Where(o => o.tag == tag).ToArray();

		Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal void JoinScene()
		{
			inScene = true;
			EngineHost.objects.Add(this);
			foreach (Transform child in transform.children) child.gameObject.JoinScene();
		}

		internal void LeaveScene()
		{
			inScene = false;
			EngineHost.objects.Remove(this);
			foreach (Transform child in transform.children) child.gameObject.LeaveScene();
		}

		// a copy out of the scene, with copies of the children and components (field values copied)
		internal GameObject Copy()
		{
			GameObject copy = new GameObject { name = name, tag = tag, active = active };
			foreach (Component component in components) copy.components.Add(component.Copy(copy));
			copy.transform = (Transform)copy.components[components.IndexOf(transform)];
			foreach (Transform child in transform.children) child.gameObject.Copy().transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		// adds to the angles kept, each within 0 to 360
		public void Rotate(float x, float y, float z)
		{
			eulerAngles = new Vector3(Wrap(eulerAngles.x + x), Wrap(eulerAngles.y + y), Wrap(eulerAngles.z + z));
		}

		static float Wrap(float angle) => ((angle % 360) + 360) % 360;

		internal override Component Copy(GameObject owner)
		{
			Transform copy = (Transform)base.Copy(owner);
			copy.children = new List<Transform>();
			copy.parent = null;
			return copy;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
