// Stand-in for UnityEngine's AudioSource: no sound; Play/Stop only record that a clip plays, PlayClipAtPoint records its clips in a static list.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;
		public float minDistance = 1f;
		public float maxDistance = 500f;

		/// <summary>Clips given to PlayClipAtPoint, oldest first (stand-in record; the host may clear it).</summary>
		public static readonly List<AudioClip> ClipsPlayedAtPoint = new List<AudioClip>();

		/// <summary>True from Play() until Stop() (clips have no length here).</summary>
		public bool isPlaying { get; private set; }

		/// <summary>Stand-in record: the clip the last Play() started.</summary>
		public AudioClip playingClip { get; private set; }

		public void Play()
		{
			isPlaying = true;
			playingClip = clip;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			ClipsPlayedAtPoint.Add(clip);
		}
	}
}
