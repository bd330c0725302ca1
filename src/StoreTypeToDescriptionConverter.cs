/*
 * Maps a TorneTia.StoreType value to a fixed English label for WPF data binding. A null or empty
 * value becomes null, matched store types get their own label, and every other value falls back to
 * "Unknown Format". Converting back ignores its input.
 */
using System;
using System.Windows.Data;
using TorneTia;
using GardaTec.Resources;

namespace GardaTec
{
    public class StoreTypeToDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value, or one whose text is empty, returns null so the bound target shows
            // nothing instead of "Unknown Format".
            if (value == null || value.ToString().Length == 0)
            {
                return null;
            }

            string targetText = "Unknown Format";

            // The value must be a boxed StoreType; any other type makes this unboxing cast throw
            // InvalidCastException.
            switch ((TorneTia.StoreType)value)
            {
                case TorneTia.StoreType.kStoreTypeAppleMailArchive:
                    targetText = "Apple Mail Mailbox Archive";
                    break;

                case TorneTia.StoreType.kStoreTypeAppleMailDB:
                    targetText = "Apple Mail Database";
                    break;

                case TorneTia.StoreType.kStoreTypeMSEArchive:
                    targetText = "Microsoft Entourage Archive (*.rge)";
                    break;

                case TorneTia.StoreType.kStoreTypeThunderbird:
                    targetText = "Mozilla Thunderbird";
                    break;

                case TorneTia.StoreType.kStoreTypePostbox:
                    targetText = "Postbox";
                    break;

                case TorneTia.StoreType.kStoreTypeMBOXAssets:
                    targetText = "MBOX Files (*.mbox)";
                    break;

                case TorneTia.StoreType.kStoreTypeEMLAssets:
                    targetText = "EML Files (*.eml)";
                    break;

                // Both the PST store type and the orphan PST MAPI store type show the same label.
                case TorneTia.StoreType.kStoreTypePST:
                case TorneTia.StoreType.kStoreTypeOrphanPSTMAPI:
                    targetText = "Outlook PST File (*.pst)";
                    break;

                case TorneTia.StoreType.kStoreTypeMAPIOutlookStore:
                    targetText = "Outlook Profile Logon";
                    break;

                case TorneTia.StoreType.kStoreTypeOST:
                    targetText = "OST File (*.ost)";
                    break;

                // These listed types have no label of their own and, like any unlisted value, keep
                // the "Unknown Format" text.
                case TorneTia.StoreType.kStoreTypeOLMArchive:
                case TorneTia.StoreType.kStoreTypeOLKDatabase:
                case TorneTia.StoreType.kStoreTypeVCFAssets:
                case TorneTia.StoreType.kStoreTypeICSAssets:
                case TorneTia.StoreType.kStoreTypeThunderbirdEML:
                case TorneTia.StoreType.kStoreTypePostboxEML:
                case TorneTia.StoreType.kStoreTypeReservedNotUsed:
                default:
                    break;
            }

            return targetText;
        }

        /// <summary>
        /// Always returns kStoreTypeAppleMailArchive, whatever value is passed in.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return TorneTia.StoreType.kStoreTypeAppleMailArchive;
        }
    }
}
