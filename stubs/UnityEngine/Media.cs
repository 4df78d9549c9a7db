// A stand-in for the Unity engine, not Unity: sound, text and saved settings. The lines it prints are its
// speaker and screen; the settings are kept in PlayerPrefs.txt in the current folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		float level = 1;

		public float volume
		{
			get => level;
			set
			{
				level = value;
				Console.WriteLine("volume " + gameObject.name + " " + value.ToString(CultureInfo.InvariantCulture));
			}
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class TextMesh : Component
	{
		string shown;

		public string text
		{
			get => shown;
			set
			{
				if (value != shown) Console.WriteLine("text " + gameObject.name + " " + value);
				shown = value;
			}
		}
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Saved() => File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Saved().GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			var saved = Saved();
			saved[key] = value;
			File.WriteAllLines(file, saved.Select(s => s.Key + "=" + s.Value));
		}
	}
}
