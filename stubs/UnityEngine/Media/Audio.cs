// Stand-in for Unity's AudioSource, AudioClip and ParticleSystem: playing state on simulated time; no sound, no particles.
namespace UnityEngine
{
	// the clips came with the missing art: a blank clip has no length
	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		double mStart;
		bool mPlaying;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		// playing while a clip with a length runs
		public bool isPlaying
		{
			get
			{
				if (!mPlaying || clip == null || clip.length <= 0f) return false;
				if (loop || (Time.sTime - mStart) * pitch < clip.length) return true;
				mPlaying = false;
				return false;
			}
		}
		public void Play() { mPlaying = true; mStart = Time.sTime; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { }
	}

	public class ParticleSystem : Component
	{
		bool mPlaying;
		double mStart;
		public bool enableEmission { get; set; } = true;
		public float time { get { return mPlaying ? (float)(Time.sTime - mStart) : 0f; } set { mStart = Time.sTime - value; } }
		public bool isStopped { get { return !mPlaying; } }

		ParticleSystem[] Targets(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) { p.mPlaying = true; p.mStart = Time.sTime; } }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) p.mPlaying = false; }
	}
}
