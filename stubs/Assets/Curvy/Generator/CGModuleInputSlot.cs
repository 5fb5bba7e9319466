// Replacement for the Curvy asset's generator type CGModuleInputSlot: written from this game's code, not the vendor's.
// The game's Curvy files (src/FluffyUnderware/Curvy/Generator) only name it in signatures.

namespace FluffyUnderware.Curvy.Generator
{
	/// <summary>A module's input slot; the requestedBy parameter of OnSlotDataRequest. No member is used, so it is empty.</summary>
	public class CGModuleInputSlot
	{
	}
}
