// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>
	/// Random numbers from a System.Random with a fixed start seed, so runs repeat.
	/// </summary>
	public static class Random
	{
		static System.Random generator = new System.Random(0);

		/// <summary>A float in 0..1, both ends included.</summary>
		public static float value { get { return (float)(generator.Next() / (double)(int.MaxValue - 1)); } }

		/// <summary>An int from min up to max, max excluded; min when max is not above min.</summary>
		public static int Range(int min, int max) { return max > min ? min + generator.Next(max - min) : min; }

		/// <summary>A float from min to max, both ends included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
