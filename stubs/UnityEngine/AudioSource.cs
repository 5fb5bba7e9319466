// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>
	/// Sound player. No sound is made: it keeps the state scripts set and read. Play marks it
	/// playing until Stop (a clip never runs out here).
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
