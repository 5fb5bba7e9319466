// Replacement for the DOTween library: written from this game's calls, not the library's code.
namespace DG.Tweening
{
	/// <summary>
	/// Fast turns each euler axis the short way (at most 180 degrees); FastBeyond360 turns by the full difference.
	/// </summary>
	public enum RotateMode
	{
		Fast,
		FastBeyond360
	}
}
