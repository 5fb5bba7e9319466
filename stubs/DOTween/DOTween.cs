// Replacement for the DOTween library: written from this game's calls, not the library's code.
namespace DG.Tweening
{
	/// <summary>
	/// Entry point for creating sequences.
	/// </summary>
	public static class DOTween
	{
		/// <summary>
		/// Creates an empty sequence; tweens appended to it play one after another.
		/// </summary>
		public static Sequence Sequence()
		{
			return new Sequence();
		}
	}
}
