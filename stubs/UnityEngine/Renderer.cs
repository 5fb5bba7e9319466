// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Draws an object (nothing is drawn here); holds its materials.</summary>
	public class Renderer : Component
	{
		public Material sharedMaterial { get; set; }

		/// <summary>
		/// This renderer's own material: the first read replaces sharedMaterial by a copy named
		/// "... (Instance)" that belongs to this renderer; later reads return that copy.
		/// </summary>
		public Material material
		{
			get
			{
				if (sharedMaterial == null || sharedMaterial.instanceOwner != this)
				{
					Material copy = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
					copy.name = (sharedMaterial != null ? sharedMaterial.name : "Default-Material") + " (Instance)";
					copy.instanceOwner = this;
					sharedMaterial = copy;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}
}
