// Replacement for the Curvy asset's ICurvyMetadata: written from this game's code, not the vendor's.
// src/FluffyUnderware/Curvy/ICurvyInterpolatableMetadata.cs only derives from it and names it in signatures.

namespace FluffyUnderware.Curvy
{
	/// <summary>Metadata attached to a spline's control points. No member is used, so it is empty.</summary>
	public interface ICurvyMetadata
	{
	}
}
