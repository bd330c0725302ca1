/*
 * Sends the user's rating and suggestions as a form-encoded HTTP POST, then returns the wizard to
 * its previous view or shuts the application down. The checked radio button sets the rating.
 * Send_Click builds the request body and writes it on a background callback, then hands control
 * back to the UI thread through the Dispatcher. There it shows the outcome and calls
 * FinishFeedback. That method reads AppData.ShouldAppClose, which the report view's Done button
 * sets in trial mode.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Net;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Threading;
using System.IO;
using GardaTec.Resources;

namespace GardaTec
{
    /// <summary>
    /// Interaction logic for WizardFeedbackView.xaml
    /// </summary>
    public partial class WizardFeedbackView : WizardSubviewBase
    {
        /// <summary>
        /// Holds the Tag text of the last checked rating button. If no button has been checked it
        /// stays null, and the rating fields in the request body are then empty.
        /// </summary>
        private string _rating;

        public WizardFeedbackView(WizardControllerBase wizController)
            : base(wizController)
        {
            IsEnabled = true;
            InitializeComponent();
        }

        public override void PostloadView(WizardDirection dir)
        {
            // The view is disabled during a send, so it is enabled again each time the wizard
            // shows it.
            IsEnabled = true;
            base.PostloadView(dir);
        }

        private void Rating_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // A button whose Tag is missing or is not a string counts as a rating of "3".
            _rating = (sender as RadioButton).Tag as string ?? "3";
        }

        private void Send_Click(object sender, RoutedEventArgs e)
        {
            // The sender label combines the license state with the product name from the entry
            // assembly's version info.
            string user = (DataContext as AppData).IsTrialMode ? "Trial User" : "Licensed User";
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
            user += " : " + version.ProductName;
            Cursor = Cursors.Wait;
            // Disabling the view blocks a second send until the request finishes and PostloadView
            // enables it again.
            IsEnabled = false;
            HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create("http://api.feedbackhook.com/capture_app_feedback.php");
            // Only the suggestions text is escaped with Uri.EscapeDataString; the same rating
            // fills all three rating fields.
            string requestData = "Number_Of_Categories=3&Ease_Of_Use=" + _rating + "&Reliability_And_Performance=" + _rating + "&Suggestions=" + Uri.EscapeDataString(_suggestionsTextBox.Text) + "&Visitor_Email=" + user + "&Form_ID=YOUR_FORM_ID&Overall_Rating=" + _rating;
            System.Text.Encoding encoding = new System.Text.UTF8Encoding();
            byte[] dataBytes = encoding.GetBytes(requestData);
            // This equals dataBytes.Length, so ContentLength matches the bytes written below.
            int totalBytes = encoding.GetByteCount(requestData);

            httpWReq.Method = "POST";
            httpWReq.ContentType = "application/x-www-form-urlencoded";
            httpWReq.ContentLength = totalBytes;

            // GET THE REQUEST STREAM.
            httpWReq.BeginGetRequestStream(ar =>
            {
                // Success is set once the body has been written and the server has answered with a
                // success status; an error status throws.
                bool success = false;
                // This callback runs off the UI thread; GetResponse blocks it until the server
                // answers.
                try
                {
                    // END THE RECEIVE REQUEST.
                    Stream reqStream = httpWReq.EndGetRequestStream(ar);
                    // WRITE TO THE REQUEST.
                    reqStream.Write(dataBytes, 0, totalBytes);
                    reqStream.Close();
                    // GET AND CLOSE THE RESPONSE, WHICH ALSO FREES THE CONNECTION.
                    using (httpWReq.GetResponse()) { }
                    success = true;
                }
                catch (Exception)
                {
                    // ignore any errors, as this is not critical for the operation
                    // of the application.
                }
                finally
                {
                    // Controls can only be touched on the UI thread, so the result is shown
                    // through the view's Dispatcher.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        // The suggestions are cleared only after a successful send, so a failed
                        // attempt keeps the user's text for another try.
                        if (success == true)
                        {
                            _suggestionsTextBox.Text = String.Empty;
                        }
                        MessageBox.Show(success
                                            ? ProductResources.FeedbackSuccessMessage
                                            : ProductResources.FeedbackFailMessage);
                        FinishFeedback();
                    }));
                }
            }, null);
        }

        private void Cancel_Clicked(object sender, RoutedEventArgs e)
        {
            FinishFeedback();
        }

        /// <summary>
        /// Used by both Send and Cancel. It resets the wait cursor, then exits with code 0 if the
        /// report view marked the app to close after promotion, and otherwise goes back one view.
        /// </summary>
        private void FinishFeedback()
        {
            Cursor = Cursors.Arrow;
            if ((OwnerWizard as ApplicationController).AppData.ShouldAppClose)
            {
                Application.Current.Shutdown(0);
            }
            else
            {
                OwnerWizard.SwitchToBackView();
            }
        }
    }
}
