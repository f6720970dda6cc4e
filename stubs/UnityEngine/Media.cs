// Stand-in for the Unity engine (not Unity's code): animation, sound and particles. Nothing is drawn
// or heard: an Animation keeps whether it plays, an AudioSource keeps what it was asked to play.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		/// <summary>
		/// The names of the clips played, oldest first.
		/// </summary>
		public List<string> played { get; } = new List<string>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip.name);
		}

		public void Play()
		{
			played.Add(clip.name);
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 1;

		public void Play()
		{
		}
	}
}
