using System;

using TorneTia;

namespace GardaTec
{
    /// <summary>
    /// Carries out what the pages ask for through AppData's events: it opens and closes stores,
    /// exports them through the engine and hands an unlock to the licence check. It touches no WPF
    /// type.
    /// </summary>
    public class EngineController
    {
        /// <summary>
        /// cancel is the progress page's Cancel(). startWork runs a load or an export; the
        /// application hands in one that starts it behind the page switch that is already queued.
        /// </summary>
        public EngineController(AppData appData, Func<bool> cancel, Action<Action> startWork)
        {
            _appData = appData;
            _cancel = cancel;
            _startWork = startWork;

            appData.StoreLoadOccurred += AppData_StoreLoadOccurred;
            appData.StoreClosed += AppData_StoreClosed;
            appData.BeginExport += AppData_BeginExport;
            appData.UnlockOccurred += AppData_UnlockOccurred;
        }

        /// <summary>
        /// Raised when a load or an export has ended; the flag is true for an export.
        /// </summary>
        public event BoolArgDelegate WorkEnded;

        private void AppData_StoreLoadOccurred(object sender, StoreType storeType, string[] storePaths)
        {
            StartWork(_appData.LoadingProgress, false, () =>
            {
                foreach (var path in storePaths)
                {
                    // The store page's Cancel or a confirmed close skips the paths left
                    if (!_appData.LoadingProgress.CancelProgress)
                        _appData.Stores.Add(new MailStore(storeType, path));
                }
            });
        }

        private void AppData_StoreClosed(object sender, object argument)
        {
            _appData.Stores.Remove(argument as MailStore);
        }

        private void AppData_BeginExport(object sender, ExportOptionsViewModel exportOptions, string outputPath)
        {
            StartWork(_appData.ExportProgress, true, () =>
            {
                foreach (var store in _appData.Stores)
                {
                    foreach (var item in store.Items)
                    {
                        // A confirmed close or the progress page's Cancel stops it at once
                        if (_appData.ExportProgress.CancelProgress || _cancel())
                            return;

                        store.ExportItem(item, exportOptions.ExportFormat, outputPath);
                    }
                }
            });
        }

        private void AppData_UnlockOccurred(string customerId, string key)
        {
            // Done at once: the registration window reads IsTrialMode right after asking
            _appData.IsTrialMode = !Licensing.Unlock(customerId, key);
        }

        /// <summary>
        /// The progress runs from the request until the work ends. It stops running before the end
        /// is told, else the window's Closing handler would cancel the close again.
        /// </summary>
        private void StartWork(ProgressViewModel progress, bool isExport, Action work)
        {
            progress.CancelProgress = false;
            progress.IsProgressRunning = true;

            _startWork(() =>
            {
                work();

                progress.IsProgressRunning = false;
                if (WorkEnded != null)
                    WorkEnded(isExport);
            });
        }

        private AppData         _appData;
        private Func<bool>      _cancel;
        private Action<Action>  _startWork;
    }
}
