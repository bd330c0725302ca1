using System.Collections.Generic;

using TorneTia;

namespace GardaTec
{
    /// <summary>
    /// Application data: the main window's DataContext. The pages ask for work through its Fire
    /// methods, and the engine controller, which subscribes to its events, carries it out.
    /// </summary>
    public class AppData
    {
        /// <summary>
        /// The welcome page's combo box writes the chosen source type here.
        /// </summary>
        public StoreType SourceStoreType
        {
            get { return _sourceStoreType; }
            set { _sourceStoreType = value; }
        }

        public ExportOptionsViewModel ExportOptions { get { return _exportOptions; } }

        /// <summary>
        /// The stores that are open.
        /// </summary>
        public List<MailStore> Stores { get { return _stores; } }

        public ProgressViewModel ExportProgress { get { return _exportProgress; } }

        public ProgressViewModel LoadingProgress { get { return _loadingProgress; } }

        /// <summary>
        /// No licence is installed, so the trial is in force until an unlock that the licence
        /// check accepts.
        /// </summary>
        public bool IsTrialMode
        {
            get { return _isTrialMode; }
            set { _isTrialMode = value; }
        }

        public bool ShouldAppClose
        {
            get { return _shouldAppClose; }
            set { _shouldAppClose = value; }
        }

        /// <summary>
        /// A placeholder: the shop's address is not known.
        /// </summary>
        public string PurchaseLink { get { return "https://www.example.com/"; } }

        public event StoreLoadDelegate StoreLoadOccurred;
        public event StoreClosedEventType StoreClosed;
        public event UnlockArgDelegate UnlockOccurred;
        public event DoExportDelegate BeginExport;

        public void FireStoreLoadOccurred(object sender, StoreType storeType, string[] storePaths)
        {
            if (StoreLoadOccurred != null)
                StoreLoadOccurred(sender, storeType, storePaths);
        }

        public void FireStoreClosed(object sender, object store)
        {
            if (StoreClosed != null)
                StoreClosed(sender, store);
        }

        public void FireUnlockOccurred(string customerId, string key)
        {
            if (UnlockOccurred != null)
                UnlockOccurred(customerId, key);
        }

        public void FireBeginExport(object sender, ExportOptionsViewModel exportOptions, string outputPath)
        {
            if (BeginExport != null)
                BeginExport(sender, exportOptions, outputPath);
        }

        private StoreType                   _sourceStoreType;
        private ExportOptionsViewModel      _exportOptions = new ExportOptionsViewModel();
        private List<MailStore>             _stores = new List<MailStore>();
        private ProgressViewModel           _exportProgress = new ProgressViewModel();
        private ProgressViewModel           _loadingProgress = new ProgressViewModel();
        private bool                        _isTrialMode = true;
        private bool                        _shouldAppClose;
    }
}
