// A stand-in for the Unity engine, not Unity: rigidbodies, box colliders and their collisions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float drag;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Force) force = force * (Time.deltaTime / mass);
			if (mode == ForceMode.Acceleration) force = force * Time.deltaTime;
			if (mode == ForceMode.Impulse) force = force * (1 / mass);
			velocity = velocity + force;
		}
	}

	// An axis-aligned box of this size around its object's position.
	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		// Moves every rigidbody by gravity, drag and its velocity, never below the ground at y 0, then
		// sends OnCollisionEnter to both sides of each pair of boxes that has just come to overlap.
		internal static void Step()
		{
			var objects = Host.objects.ToArray();
			foreach (var body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
			{
				body.velocity = (body.velocity + gravity * Time.deltaTime) * Math.Max(0, 1 - body.drag * Time.deltaTime);
				var position = body.transform.position + body.velocity * Time.deltaTime;
				if (position.y < 0)
				{
					position.y = 0;
					body.velocity.y = Math.Max(0, body.velocity.y);
				}
				body.transform.position = position;
			}
			var boxes = objects.Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null).ToArray();
			var moving = boxes.Select(b => b.GetComponent<Rigidbody>() != null).ToArray();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (moving[i] || moving[j]) Meet(boxes[i], boxes[j]);
		}

		static float[] Axes(Vector3 v) => new[] { v.x, v.y, v.z };

		static void Meet(BoxCollider a, BoxCollider b)
		{
			var apart = Axes(b.transform.position - a.transform.position);
			var reach = Axes((a.size + b.size) * 0.5f);
			int least = 0;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs(apart[axis]) >= reach[axis])
				{
					contacts.Remove((a, b));
					return;
				}
				if (reach[axis] - Math.Abs(apart[axis]) < reach[least] - Math.Abs(apart[least])) least = axis;
			}
			if (!contacts.Add((a, b))) return;
			Bounce(a, least, apart[least]);
			Bounce(b, least, -apart[least]);
			Enter(a, b);
			Enter(b, a);
		}

		// A rigidbody moving into the other box has its velocity on that axis turned back.
		static void Bounce(BoxCollider box, int axis, float toward)
		{
			var body = box.GetComponent<Rigidbody>();
			if (body == null) return;
			var velocity = Axes(body.velocity);
			if (velocity[axis] * toward > 0) velocity[axis] = -velocity[axis];
			body.velocity = new Vector3(velocity[0], velocity[1], velocity[2]);
		}

		static void Enter(BoxCollider box, BoxCollider other)
		{
			foreach (var behaviour in box.gameObject.components.OfType<MonoBehaviour>().ToArray())
				Host.Call(behaviour, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
		}
	}
}
