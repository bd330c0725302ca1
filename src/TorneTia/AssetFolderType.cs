/*
 * Lists kinds of asset folder: a none value first, then calendar, contact, journal, mail, note,
 * task, asset and group folders, and the store root.
 */
namespace TorneTia
{
    public enum AssetFolderType
    {
        kAssetFolderTypeNone,
        kAssetFolderTypeCalendarEvent,
        kAssetFolderTypeContact,
        kAssetFolderTypeJournal,
        kAssetFolderTypeEmail,
        kAssetFolderTypeNote,
        kAssetFolderTypeTask,
        kAssetFolderTypeAssets,
        kAssetFolderTypeFolderGroup,
        kAssetFolderTypeStoreRoot,
    }
}
