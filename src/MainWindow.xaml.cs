/*
 * Stops the main window from closing while export or loading progress runs, and instead asks that
 * work to cancel and flags that the app should close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using TorneTia;
using System.Windows.Threading;
using GardaTec.Resources;

namespace GardaTec
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            Closing += MainWindow_Closing;
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
		{
            var appData = ApplicationController.Current.AppData;
			if (appData.ExportProgress.IsProgressRunning || appData.LoadingProgress.IsProgressRunning)
			{
				// The close is cancelled at once, and the prompt is queued on the dispatcher, so
				// the Closing handler returns before any dialog is shown.
				e.Cancel = true;

				this.Dispatcher.BeginInvoke((Action)(() =>
				{
                    // Only a running export asks for confirmation; when only loading is running,
                    // the answer counts as Yes and both cancel requests are set without asking.
                    var result = 
                    (appData.ExportProgress.IsProgressRunning
						? MessageBox.Show(ProductResources.QuitConfirmation, "", MessageBoxButton.YesNo)
						: MessageBoxResult.Yes);

                        if (result == MessageBoxResult.Yes)
                        {
                            appData.ShouldAppClose = true;
                            appData.ExportProgress.CancelProgress = true;
                            appData.LoadingProgress.CancelProgress = true;
                        }
                }));
			}
		}
	}
}
