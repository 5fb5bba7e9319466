/*
 * Lets any implementing type expose a read-write integer oilEffect, so it holds whole numbers
 * only.
 */
namespace GameDataEditor
{
    public interface IGDEPropertyOilEffect
    {
		int oilEffect
		{
			get;
			set;
		}
    }
}
