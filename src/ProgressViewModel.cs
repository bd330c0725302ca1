namespace GardaTec
{
    /// <summary>
    /// State of a load or an export. Both flags are marked volatile because the work reads and
    /// sets them off the UI thread.
    /// </summary>
    public class ProgressViewModel
    {
        public bool IsProgressRunning
        {
            get { return _isProgressRunning; }
            set { _isProgressRunning = value; }
        }

        /// <summary>
        /// Set to ask the running work to stop.
        /// </summary>
        public bool CancelProgress
        {
            get { return _cancelProgress; }
            set { _cancelProgress = value; }
        }

        private volatile bool _isProgressRunning;
        private volatile bool _cancelProgress;
    }
}
