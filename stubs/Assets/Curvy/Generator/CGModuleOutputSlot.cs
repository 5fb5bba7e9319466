// Replacement for the Curvy asset's generator type CGModuleOutputSlot: written from this game's code, not the vendor's.
// The game's Curvy files (src/FluffyUnderware/Curvy/Generator) only name it in signatures.

namespace FluffyUnderware.Curvy.Generator
{
	/// <summary>A module's output slot; the requestedSlot parameter of OnSlotDataRequest. No member is used, so it is empty.</summary>
	public class CGModuleOutputSlot
	{
	}
}
