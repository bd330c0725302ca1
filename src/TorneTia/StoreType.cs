/*
 * Lists the store kinds that StoreLoadDelegate passes along, each identified by an implicit
 * integer value.
 */
namespace TorneTia {
    /// <summary>
    /// Values are assigned by position starting from zero, so kStoreTypeAppleMailDB is 0 and
    /// kStoreTypeOST is 40. Inserting or reordering members shifts every later value, which changes
    /// what any stored or cast number maps to.
    /// </summary>
    public enum StoreType {
        kStoreTypeAppleMailDB,
        kStoreTypeAppleMailArchive,
        kStoreTypeMSEArchive,
        kStoreTypeThunderbird,
        kStoreTypePostbox,
        kStoreTypeOrphanPSTMAPI,
        kStoreTypeMBOXAssets,
        kStoreTypeEMLAssets,
        kStoreTypeOLMArchive,
        kStoreTypeOLKDatabase,
        kStoreTypePST,
        kStoreTypeVCFAssets,
        kStoreTypeICSAssets,
        kStoreTypeThunderbirdEML,
        kStoreTypePostboxEML,
        /// <summary>
        /// Holds value 15, so kStoreTypeMAPIOutlookStore stays at 16. Removing it would renumber
        /// every member below it.
        /// </summary>
        kStoreTypeReservedNotUsed,
        kStoreTypeMAPIOutlookStore,
        kStoreTypeGWViewCacheStore,
        kStoreTypeGWArchive,
        kStoreTypeIMAP,
        kStoreTypePOP,
        kStoreTypeGWArchiveCollection,
        kStoreTypeIMAP1And1,
        kStoreTypeIMAPATT,
        kStoreTypeIMAPBTConnect,
        kStoreTypeIMAPGMail,
        kStoreTypeIMAPOutlook,
        kStoreTypeIMAPOffice365,
        kStoreTypeIMAPNTLWorld,
        kStoreTypeIMAPO2Online,
        kStoreTypeIMAPVerizon,
        kStoreTypeIMAPMailCom,
        kStoreTypeIMAPGMX,
        kStoreTypeIMAPTOnline,
        kStoreTypeIMAPYahoo,
        kStoreTypeIMAPZoho,
        kStoreTypePDFAssets,
        kStoreTypeOLKDatabase2015,
        kStoreTypeAppleMailV1,
        kStoreTypeAppleMailV2,
        kStoreTypeOST,
    };
}
