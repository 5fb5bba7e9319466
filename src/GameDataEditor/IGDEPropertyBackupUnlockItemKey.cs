/*
 * Lets any implementing type expose the read-write string backupUnlockItemKey; both accessors are
 * required.
 */
namespace GameDataEditor
{
    public interface IGDEPropertyBackupUnlockItemKey
    {
		string backupUnlockItemKey
		{
			get;
			set;
		}
    }
}
