// Stand-in of the Unity 4 engine (not the engine): the legacy Animation component, audio and
// particles. They record what the scripts start and stop, by clip name; nothing is heard or seen.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public string name;
		public WrapMode wrapMode;
		public float speed = 1;
		public int layer;
		public float time;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly HashSet<string> playing = new HashSet<string>();
		/// <summary>Every clip started, in order, by Play, CrossFade or Blend.</summary>
		public readonly List<string> played = new List<string>();
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name, wrapMode = wrapMode };
				return s;
			}
		}

		/// <summary>Starts the clip and stops the others on its layer.</summary>
		public bool Play(string animation)
		{
			int layer = this[animation].layer;
			playing.RemoveWhere(n => this[n].layer == layer);
			playing.Add(animation);
			played.Add(animation);
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }

		public void Blend(string animation) { playing.Add(animation); played.Add(animation); }

		public void Stop() { playing.Clear(); }
		public void Stop(string name) { playing.Remove(name); }
		public void Rewind(string name) { this[name].time = 0; }
		public bool IsPlaying(string name) { return playing.Contains(name); }
		public bool isPlaying { get { return playing.Count > 0; } }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>How many times Play was called.</summary>
		public int plays;
		public bool isPlaying { get; private set; }
		public void Play() { plays++; isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public int plays;
		public bool isPlaying { get; private set; }
		public void Play() { plays++; isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
