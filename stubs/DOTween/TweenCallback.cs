// Replacement for the DOTween library: written from this game's calls, not the library's code.
namespace DG.Tweening
{
	/// <summary>
	/// Callback without arguments, used by OnComplete and DOVirtual.DelayedCall.
	/// </summary>
	public delegate void TweenCallback();
}
