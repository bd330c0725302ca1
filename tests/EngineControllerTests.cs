/*
 * Checks the engine controller end to end against real folders in a per-test temporary directory:
 * stores opened from folders of small files, exports appended into an output folder, the licence
 * check and cancellation. Each test builds its own AppData and controller. Work runs through the
 * replaceable _runWork hook, at once by default, so every assertion follows a finished request.
 * _ended records the flag of each WorkEnded in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using TorneTia;
using Xunit;

namespace GardaTec.Tests
{
    /// <summary>
    /// Asks for work through AppData's Fire methods as the pages do, with the engine controller
    /// built as the application builds it, but running the work at once.
    /// </summary>
    public class EngineControllerTests : IDisposable
    {
        public EngineControllerTests()
        {
            _root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            _output = Directory.CreateDirectory(Path.Combine(_root, "out")).FullName;

            // Both lambdas read the fields at call time, so a test can set _cancel or swap
            // _runWork after construction.
            _engineController = new EngineController(_appData, () => _cancel, work => _runWork(work));
            _engineController.WorkEnded += isExport => _ended.Add(isExport);
        }

        public void Dispose()
        {
            // Removes the sources and the output folder together.
            Directory.Delete(_root, true);
        }

        [Fact]
        public void OpeningAFolderAddsItsStore()
        {
            string source = MakeSource("Inbox", "a.mbox", "b.mbox");

            _appData.FireStoreLoadOccurred(this, StoreType.kStoreTypeMBOXAssets, new string[] { source });

            Assert.Equal(source, _appData.Stores.Single().Path);
            Assert.False(_appData.LoadingProgress.IsProgressRunning);
            // One load and no export raised WorkEnded once, with false.
            Assert.Equal(new[] { false }, _ended);
        }

        [Fact]
        public void ClosingAStoreRemovesIt()
        {
            _appData.FireStoreLoadOccurred(this, StoreType.kStoreTypeMBOXAssets, new string[] { MakeSource("Inbox", "a.mbox") });

            _appData.FireStoreClosed(this, _appData.Stores[0]);

            Assert.Empty(_appData.Stores);
        }

        [Fact]
        public void ExportWritesOnePstForEachStoreInItemOrder()
        {
            bool runningAtEnd = true;
            // Added after the constructor's handler, it sees the progress flag as it is when the
            // end is told; StartWork clears it first.
            _engineController.WorkEnded += isExport => runningAtEnd = _appData.ExportProgress.IsProgressRunning;
            _appData.FireStoreLoadOccurred(this, StoreType.kStoreTypeEMLAssets,
                new string[] { MakeSource("Inbox", "2.eml", "1.eml"), MakeSource("Sent", "3.eml") });
            _appData.ExportOptions.ExportFormat = StoreType.kStoreTypePST;

            _appData.FireBeginExport(this, _appData.ExportOptions, _output);

            Assert.Equal(new[] { "Inbox.pst", "Sent.pst" }, Directory.GetFiles(_output).Select(Path.GetFileName).OrderBy(x => x));
            // Each item's bytes are appended in item order to a file named after the store's
            // folder: Inbox/1.eml then Inbox/2.eml.
            Assert.Equal("Inbox/1.emlInbox/2.eml", File.ReadAllText(Path.Combine(_output, "Inbox.pst")));
            Assert.Equal("Sent/3.eml", File.ReadAllText(Path.Combine(_output, "Sent.pst")));
            Assert.Equal(new[] { false, true }, _ended);
            Assert.False(runningAtEnd);
        }

        [Fact]
        public void CancelledExportWritesNothingAndStillEnds()
        {
            _appData.FireStoreLoadOccurred(this, StoreType.kStoreTypeMBOXAssets, new string[] { MakeSource("Inbox", "a.mbox") });
            // The controller's cancel check returns true before the first item, so nothing is
            // exported.
            _cancel = true;

            _appData.FireBeginExport(this, _appData.ExportOptions, _output);

            Assert.Empty(Directory.GetFiles(_output));
            // An export that stops early still reports its end, with true.
            Assert.True(_ended.Last());
        }

        [Fact]
        public void UnlockWithAnyCodeKeepsTheTrial()
        {
            _appData.FireUnlockOccurred("0123456789", "0123456789012345678901");

            // The licence check refused the key, so IsTrialMode is !false.
            Assert.True(_appData.IsTrialMode);
        }

        /// <summary>
        /// A cancel set while the work runs, as the store page's Cancel or a confirmed close sets
        /// it, stops that work; the next request starts from a reset flag.
        /// </summary>
        [Fact]
        public void CancelProgressStopsTheRunningWorkOnly()
        {
            string source = MakeSource("Inbox", "a.mbox");
            _runWork = work =>
            {
                // Set after StartWork has reset them but before the work starts, as a cancel
                // during the run would be.
                _appData.LoadingProgress.CancelProgress = true;
                _appData.ExportProgress.CancelProgress = true;
                work();
            };

            _appData.FireStoreLoadOccurred(this, StoreType.kStoreTypeMBOXAssets, new string[] { source });
            Assert.Empty(_appData.Stores);

            // The load was skipped, so the store is added directly.
            _appData.Stores.Add(new MailStore(StoreType.kStoreTypeMBOXAssets, source));
            _appData.FireBeginExport(this, _appData.ExportOptions, _output);
            Assert.Empty(Directory.GetFiles(_output));

            _runWork = work => work();
            // StartWork clears ExportProgress.CancelProgress, so this export runs in full.
            _appData.FireBeginExport(this, _appData.ExportOptions, _output);
            Assert.Equal("Inbox/a.mbox", File.ReadAllText(Path.Combine(_output, "Inbox.pst")));
        }

        /// <summary>
        /// Makes a folder of files, each holding its own folder and name.
        /// </summary>
        private string MakeSource(string name, params string[] files)
        {
            string folder = Directory.CreateDirectory(Path.Combine(_root, name)).FullName;
            foreach (var file in files)
                File.WriteAllText(Path.Combine(folder, file), name + "/" + file);
            return folder;
        }

        private AppData             _appData = new AppData();
        private EngineController    _engineController;
        private List<bool>          _ended = new List<bool>();
        private bool                _cancel;
        private Action<Action>      _runWork = work => work();
        private string              _root;
        private string              _output;
    }
}
