// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Animation state machine. Nothing animates: it remembers the state last asked for.</summary>
	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;

		/// <summary>Not Unity's: the state name last given to Play or CrossFade, so a test can read it.</summary>
		public string CurrentStateName { get; private set; }

		public void Play(string stateName, int layer, float normalizedTime) { CurrentStateName = stateName; }
		public void CrossFade(string stateName, float normalizedTransitionDuration) { CurrentStateName = stateName; }
	}
}
