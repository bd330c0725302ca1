/*
 * Ends the wizard's report step. Start Over returns to the welcome view. Done closes the main
 * window for licensed users, but in trial mode it moves to the promotion view and sets
 * ShouldAppClose, so the feedback view later shuts the application down.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GardaTec
{
    /// <summary>
    /// Interaction logic for WizardReportView.xaml
    /// </summary>
    public partial class WizardReportView : WizardSubviewBase
    {
        public WizardReportView(WizardControllerBase wizController)
            : base(wizController)
        {
            InitializeComponent();
        }

        private void StartOver_Button_Click(object sender, RoutedEventArgs e)
        {
            (OwnerWizard as ApplicationController).AppStatus = AppStatus.WelcomeViewName;
        }

        private void Done_Button_Click(object sender, RoutedEventArgs e)
        {
            // In trial mode the flag is set, and FinishFeedback reads it to call
            // Application.Shutdown rather than going back a view.
            if ((OwnerWizard as ApplicationController).AppData.IsTrialMode)
            {
                (OwnerWizard as ApplicationController).AppStatus = AppStatus.PromotionViewName;
                (OwnerWizard as ApplicationController).AppData.ShouldAppClose = true;
            }
            else
            {
                Application.Current.MainWindow.Close();
            }
        }
    }
}
