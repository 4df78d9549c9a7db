// A stand-in for the Unity engine, not Unity: keys, touches, the screen and level loading, all held by the Host.
using System;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static bool GetKey(string name) => Host.keys.Contains(name);
		public static Touch[] touches => Host.touches;
	}

	public static class Screen
	{
		public static int width => Host.width;
	}

	public static class Application
	{
		// The level replaces the scene at the end of the frame.
		public static void LoadLevel(string name)
		{
			if (!Host.scenes.ContainsKey(name)) throw new ArgumentException("no scene named " + name);
			Host.next = name;
		}
	}
}
