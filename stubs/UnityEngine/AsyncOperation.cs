// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>
	/// A scene load from Application.LoadLevelAsync. Progress rises 0.3 a frame to 0.9; in the
	/// frame after it reached 0.9 with allowSceneActivation true the scene switches, progress
	/// becomes 1 and isDone true. A coroutine may yield it to wait until done.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		readonly string m_Scene;
		readonly int m_Index;
		int m_ReadyFrame;

		internal AsyncOperation(string scene, int index)
		{
			m_Scene = scene;
			m_Index = index;
			allowSceneActivation = true;
		}

		public float progress { get; private set; }
		public bool isDone { get; private set; }
		public bool allowSceneActivation { get; set; }

		/// <summary>One frame of loading (called by the player loop).</summary>
		internal void Step()
		{
			if (progress < 0.9f)
			{
				progress = Mathf.Min(0.9f, progress + 0.3f);
				m_ReadyFrame = Time.frameCount;
			}
			else if (allowSceneActivation && Time.frameCount > m_ReadyFrame)
			{
				PlayerLoop.loads.Remove(this);
				PlayerLoop.SwitchScene(m_Scene, m_Index);
				progress = 1f;
				isDone = true;
			}
		}
	}
}
