/*
 * Turns a StoreType into the label a binding shows for a source type.
 */
using System.Windows.Data;

using TorneTia;

namespace GardaTec
{
	public class SourceItemConverter : IValueConverter
	{
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
            // A null value or one with empty text shows nothing instead of a label.
            if (value == null || value.ToString().Length == 0)
                return null;

			// Only the eight source types listed have a label; any other value, such as
			// kStoreTypePST, falls through to "Unknown Format".
			switch ((StoreType)value)
			{
                case StoreType.kStoreTypeAppleMailArchive:
                    return "Apple Mail Mailbox Archive";

                case StoreType.kStoreTypeAppleMailDB:
                    return "Apple Mail Database";

                case StoreType.kStoreTypeOLMArchive:
                    return "Outlook:mac OLM file (*.olm)";

                case StoreType.kStoreTypeMSEArchive:
                    return "Microsoft Entourage Archive (*.rge)";

                case StoreType.kStoreTypeThunderbird:
                    return "Mozilla Thunderbird";

                case StoreType.kStoreTypePostbox:
                    return "Postbox";

                case StoreType.kStoreTypeMBOXAssets:
                    return "MBOX Files (*.mbox)";

				case StoreType.kStoreTypeEMLAssets:
					return "EML Files (*.eml)";
			}

			return "Unknown Format";
		}

		/// <summary>
		/// Gives kStoreTypeAppleMailArchive whatever value comes back from the target.
		/// </summary>
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return StoreType.kStoreTypeAppleMailArchive;
		}
	}
}
