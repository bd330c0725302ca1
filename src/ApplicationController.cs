/*
 * Builds the wizard around the main window: it binds the window to one AppData, registers a page
 * for each wizard state, and wires an EngineController whose end-of-work event moves the wizard
 * on. Initialize must run before Current is used. The App startup then shows the window and sets
 * AppStatus, and every later state change goes through the AppStatus setter.
 */
using System;
using System.Windows;

namespace GardaTec
{
	public class ApplicationController : WizardControllerBase
	{
        public ApplicationController(MainWindow mainWindow)
            : base(mainWindow._wizardSubviewContent)
        {
            // Auto bind
            _mainWindow = mainWindow;
            // _appData is set by its field initializer before this body runs, so the bindings get
            // a live object.
            mainWindow.DataContext = AppData;

            // Bootstrap
            _wizardSubviewControllers.Add(AppStatus.WelcomeViewName, new WizardWelcomeView(this));
            _wizardSubviewControllers.Add(AppStatus.StoreContentViewName, new WizardStoreContentView(this));
            _wizardSubviewControllers.Add(AppStatus.ProgressView, new WizardProgressView(this));
            _wizardSubviewControllers.Add(AppStatus.ReportViewName, new WizardReportView(this));
            _wizardSubviewControllers.Add(AppStatus.FeedbackViewName, new WizardFeedbackView(this));
            _wizardSubviewControllers.Add(AppStatus.PromotionViewName, new WizardPromotionView(this));

            // The work starts behind the page switch that is already queued, then leaves the UI
            // thread
            var engineController = new EngineController(AppData,
                (_wizardSubviewControllers[AppStatus.ProgressView] as WizardProgressView).Cancel,
                work => _mainWindow.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                    (Action)(() => System.Threading.ThreadPool.QueueUserWorkItem(state => work()))));
            // The local controller stays reachable through its handlers on AppData's events.
            // WorkEnded is raised on the thread-pool thread that ran the work.
            engineController.WorkEnded += EngineController_WorkEnded;
        }

        /// <summary>
        /// A close confirmed while the work ran goes on now; otherwise an export leads to the
        /// report page.
        /// </summary>
        private void EngineController_WorkEnded(bool isExport)
        {
            if (AppData.ShouldAppClose)
                AppStatus = AppStatus.Quit;
            else if (isExport)
                AppStatus = AppStatus.ReportViewName;
        }

		public AppData AppData { get { return _appData; } }

        public System.Windows.Window MainWindow { get { return _mainWindow; } }

		public void ShowError(string message, string title)
		{
			MessageBox.Show(message, title);
		}

		public static void Initialize()
		{
			Current = new ApplicationController(new MainWindow());
		}

		/// <summary>
		/// Null until Initialize runs.
		/// </summary>
		public static ApplicationController Current;

		private AppData		_appData = new AppData();
        private Window      _mainWindow;

        public AppStatus AppStatus
        {
            // Write-only: Quit closes the window, and any other value moves the wizard forward to
            // the page registered under it.
            set
            {
                // Yet another goofy way of handling it
                if (value == AppStatus.Quit)
                {
                    // Queued rather than called, so Close runs on the window's thread even when
                    // set from the work's thread.
                    _mainWindow.Dispatcher.BeginInvoke((Action)(() => { this.MainWindow.Close(); }));
                }
                else
                    SetNextState(WizardDirection.kWizardDirectionForward, value);
            }
        }
   	}
}
