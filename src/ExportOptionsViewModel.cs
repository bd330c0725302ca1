using TorneTia;

namespace GardaTec
{
    /// <summary>
    /// What the export writes: the welcome page sets PST, or MAPI when Shift is held.
    /// </summary>
    public class ExportOptionsViewModel
    {
        public StoreType ExportFormat
        {
            get { return _exportFormat; }
            set { _exportFormat = value; }
        }

        private StoreType _exportFormat;
    }
}
