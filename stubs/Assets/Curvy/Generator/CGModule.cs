// Replacement for the Curvy asset's generator type CGModule: written from this game's code, not the vendor's.
// The game's Curvy files (src/FluffyUnderware/Curvy/Generator) only name it in signatures.

namespace FluffyUnderware.Curvy.Generator
{
	/// <summary>A module of a Curvy generator graph; ICGResourceLoader names it as the module that creates or destroys a resource. No member is used, so it is empty.</summary>
	public class CGModule
	{
	}
}
