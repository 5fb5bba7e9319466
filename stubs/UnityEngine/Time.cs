// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>
	/// Frame time of the stand-in's player loop: every frame is EngineHost.FrameTime unscaled seconds
	/// long, so runs repeat exactly (no wall clock).
	/// </summary>
	public static class Time
	{
		internal static double s_Time, s_UnscaledTime;
		static float s_TimeScale = 1f;

		public static float deltaTime { get { return EngineHost.FrameTime * s_TimeScale; } }
		public static float unscaledDeltaTime { get { return EngineHost.FrameTime; } }
		public static float realtimeSinceStartup { get { return (float)s_UnscaledTime; } }
		public static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value; }
		}

		internal static void Advance()
		{
			frameCount++;
			s_Time += deltaTime;
			s_UnscaledTime += unscaledDeltaTime;
		}

		internal static void Reset()
		{
			s_Time = s_UnscaledTime = 0;
			s_TimeScale = 1f;
			frameCount = 0;
		}
	}
}
