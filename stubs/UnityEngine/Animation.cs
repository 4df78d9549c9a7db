// A stand-in for the Unity engine, not Unity: animation clips, which the host fills with blank placeholders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string playing;

		/// <summary>
		/// Unlike Unity, the clip is ignored here: only the name gets a state.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState();
		}

		public AnimationState this[string name] => states.GetValueOrDefault(name);

		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation)) return false;
			playing = animation;
			return true;
		}

		internal override Component Copy()
		{
			var copy = (Animation)base.Copy();
			copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { speed = s.Value.speed });
			return copy;
		}
	}
}
