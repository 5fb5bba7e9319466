// Replacement for the DOTween library: written from this game's calls, not the library's code.
namespace DG.Tweening
{
	/// <summary>
	/// How a looping tween repeats: Restart goes back to its start value each loop.
	/// </summary>
	public enum LoopType
	{
		Restart
	}
}
