// A stand-in for the Unity engine, not Unity: the host's side of it. Keeps the scenes that the host
// registers by name, loads one, runs frames of 1/60 s and holds the keys, touches and screen width.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static HashSet<string> keys = new HashSet<string>();
		public static Touch[] touches = new Touch[0];
		public static int width = 480;
		public static string scene;
		public static int frame;
		public static double time => frame / 60.0;
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string next;
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double due;
		}

		public static void Seed(int seed)
		{
			Random.numbers = new System.Random(seed);
		}

		public static void Scene(string name, Action build)
		{
			scenes[name] = build;
		}

		// An object kept out of the scene, for Instantiate to copy.
		public static GameObject Prefab(string name, string tag, params Component[] components)
		{
			var prefab = new GameObject { name = name, tag = tag };
			foreach (var component in components) prefab.Attach(component);
			return prefab;
		}

		public static GameObject Add(string name, string tag, Vector3 position, params Component[] components)
		{
			var added = Prefab(name, tag, components);
			added.transform.position = position;
			return Enter(added);
		}

		// UnityScript's load-time code, Main(), runs as the object enters the scene.
		internal static GameObject Enter(GameObject entering)
		{
			objects.Add(entering);
			foreach (var behaviour in entering.components.OfType<MonoBehaviour>().ToArray()) Call(behaviour, "Main");
			return entering;
		}

		public static void Load(string name)
		{
			Console.WriteLine("load " + name);
			objects.Clear();
			routines.Clear();
			Physics.contacts.Clear();
			scene = name;
			next = null;
			scenes[name]();
		}

		public static string Playing(GameObject animated) => animated.GetComponent<Animation>().playing;

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				frame++;
				var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
				foreach (var behaviour in behaviours)
					if (behaviour.enabled && !behaviour.started)
					{
						behaviour.started = true;
						Call(behaviour, "Start");
					}
				foreach (var behaviour in behaviours)
					if (behaviour.enabled && behaviour.started) Call(behaviour, "Update");
				foreach (var routine in routines.Where(r => r.due <= time).ToArray())
				{
					routines.Remove(routine);
					Step(routine);
				}
				Physics.Step();
				objects.RemoveAll(o => o.destroyed);
				routines.RemoveAll(r => r.owner.gameObject.destroyed);
				if (next != null) Load(next);
			}
		}

		// Calls the behaviour's public method of that name, if it has one, and runs it as a coroutine
		// when it returns IEnumerator.
		internal static bool Call(MonoBehaviour behaviour, string name, params object[] args)
		{
			var method = behaviour.GetType().GetMethod(name, Array.ConvertAll(args, a => a.GetType()));
			if (method == null) return false;
			if (method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator steps)
				Step(new Routine { owner = behaviour, steps = steps });
			return true;
		}

		// Runs a coroutine to its next yield: WaitForSeconds resumes it in the first frame at least that
		// much later, anything else in the next frame.
		static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext()) return;
			routine.due = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds - 1e-4 : 1e-4);
			routines.Add(routine);
		}
	}
}
