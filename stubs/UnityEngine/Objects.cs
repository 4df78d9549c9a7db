// A stand-in for the Unity engine, not Unity: objects, components and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Copies a prefab with copies of its components, places it and adds it to the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var prefab = (GameObject)original;
			var copy = new GameObject { name = prefab.name, tag = prefab.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in prefab.components) copy.Attach(component.Copy());
			return Host.Enter(copy);
		}

		// The object leaves the scene, and its coroutines stop, at the end of the frame.
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public static GameObject FindWithTag(string tag) => Host.objects.Find(o => o.tag == tag);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
				received |= Host.Call(behaviour, methodName);
			if (!received) throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
	}
}
