/*
 * Turns a typed unlock code into an unlock attempt and reports the result. The trimmed text is
 * split into a header and a code, both are passed to the shared AppData through
 * FireUnlockOccurred, and IsTrialMode is then read back to decide what happened. The window closes
 * only when the application has left trial mode; otherwise it stays open so the user can try
 * again.
 */
using GardaTec.Resources;
using System;
using System.Windows;
using System.Windows.Controls;

namespace GardaTec
{
    ///<summary>
    /// Interaction logic for RegistrationWindow.xaml
    ///</summary>
    public partial class RegistrationWindow : Window
    {
        public RegistrationWindow()
        {
            InitializeComponent();

            // Clearing and then focusing the box lets the user type the code right away when the
            // window opens.
            _unlockCodeTB.Clear();
            _unlockCodeTB.Focus();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            string enteredCode = _unlockCodeTB.Text.Trim();
            // The first 22 characters are the header and the rest is the code. For a 30-character
            // entry, header is characters 0–21 and code is the last 8. An entry of 22 characters
            // or fewer gives two empty strings.
            string header = enteredCode.Length > 22 ? enteredCode.Substring(0, 22) : "";
            string code = enteredCode.Length > 22 ? enteredCode.Substring(22) : "";

            ApplicationController.Current.AppData.FireUnlockOccurred(code, header);

            // The unlock handler's outcome is read from IsTrialMode right after the fire call, so
            // it must have updated that flag before returning.
            MessageBox.Show(ApplicationController.Current.AppData.IsTrialMode
                                ? ProductResources.UnlockFailMessage
                                : ProductResources.UnlockPassMessage);
            if ( !ApplicationController.Current.AppData.IsTrialMode )
            {
                Close();
            }
        }
    }
}
