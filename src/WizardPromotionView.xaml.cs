/*
 * Handles the promotion screen's link buttons and exit button. Each link button is identified by
 * its Tag: "Feedback" opens the feedback view, "Shop" launches the purchase link, and "Register"
 * opens the registration dialog. Exit closes the main window.
 */
using GardaTec.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics;

namespace GardaTec
{
    /// <summary>
    /// Interaction logic for WizardPromotionView.xaml
    /// </summary>
    public partial class WizardPromotionView : WizardSubviewBase
    {
        public WizardPromotionView(WizardControllerBase wizController)
            : base(wizController)
        {
            InitializeComponent();
        }

        private void Link_Button_Click(object sender, RoutedEventArgs e)
        {
            // The Tag text picks the action; a Tag that matches no case does nothing.
            switch ((sender as Button).Tag.ToString())
            {
                case "Feedback":
                    (OwnerWizard as ApplicationController).AppStatus = AppStatus.FeedbackViewName;
                    break;
                case "Shop":
                    // Process.Start hands the purchase link to the operating system, which opens
                    // it with its default handler.
                    Process.Start((OwnerWizard as ApplicationController).AppData.PurchaseLink);
                    break;
                case "Register":
                    // With the main window as owner, the dialog stays on top of it and blocks it
                    // while open.
                    RegistrationWindow registrationWindow = new RegistrationWindow() { Owner = Application.Current.MainWindow };
                    // The wizard restarts at the welcome view only when ShowDialog returns true;
                    // false or null leaves the promotion screen in place.
                    if (true == registrationWindow.ShowDialog())
                    {
                        (OwnerWizard as ApplicationController).AppStatus = AppStatus.WelcomeViewName;
                    }
                    break;
            }
        }

        private void Exit_Button_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.Close();
        }
    }
}
