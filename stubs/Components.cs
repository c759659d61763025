// Stand-in for the Unity engine (UnityEngine): animation, particles, rendering, sound, fonts and
// PlayerPrefs, recording what the game asks of them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// Every state lasts one second here.
		internal float time;

		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name)
				hash = hash * 31 + c;
			return hash;
		}

		/// <summary>
		/// Unity plays the state given by stateNameHash on the given layer; this stub ignores both
		/// and only resets the normalized time.
		/// </summary>
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			time = normalizedTime;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { normalizedTime = time };
		}

		internal override void OnActivated() { time = 0; }
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime { get; internal set; }
	}

	/// <summary>The legacy animation component: it records the clip that plays.</summary>
	public class Animation : Behaviour
	{
		string clip;

		public bool isPlaying { get { return clip != null; } }
		public bool IsPlaying(string name) { return clip == name; }
		public bool Play() { clip = ""; return true; }
		public bool Play(string animation) { clip = animation; return true; }
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
	}

	public class ParticleSystem : Component
	{
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		internal override void OnActivated() { if (playOnAwake) isPlaying = true; }
	}

	public class ParticleEmitter : Component { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void DeleteAll() { values.Clear(); }
		// Kept in memory only: nothing to write.
		public static void Save() { }
	}
}
