// Stand-in for the Unity engine: the AudioSource (no sound device: it keeps what it was told).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		bool m_Paused;

		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		public bool loop { get; set; }

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			m_Paused = false;
		}

		public void Stop()
		{
			isPlaying = false;
			m_Paused = false;
		}

		public void Pause()
		{
			m_Paused = isPlaying;
			isPlaying = false;
		}

		public void UnPause()
		{
			isPlaying |= m_Paused;
			m_Paused = false;
		}

		/// <summary>Plays the clip once over whatever plays: the source is playing until stopped.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			isPlaying = true;
		}
	}
}
