/*
 * Runs the wizard's first page, where the user picks a mail source folder or file and then moves
 * on to the store content view. The path text box holds the page's state: preload clears it,
 * auto-locate or browse fills it, and its text turns the Next button on or off. Next sets the
 * export format, checks that the path exists, and opens the source through the application data
 * unless a store with that path is already open. It then switches the app status. A selection
 * change in the combo box reloads the RTF hint and shows the auto-locate button only for
 * Thunderbird and Postbox.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using TorneTia;
using GardaTec.Resources;
using System.Linq;

namespace GardaTec
{
    public partial class WizardWelcomeView : WizardSubviewBase
    {
        public WizardWelcomeView(WizardControllerBase ownerWizard)
            : base(ownerWizard)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing the text also fires _folderPath_TextChanged, which disables Next until a path
        /// is entered again.
        /// </summary>
        public override void PreloadView(WizardDirection dir)
        {
            // Every visit starts without a source
            _folderPath.Text = string.Empty;
        }

        /// <summary>
        /// Builds the profiles root under the roaming application data folder, using Postbox or
        /// Thunderbird by source type, and looks for a profile folder there. For example,
        /// Thunderbird\Profiles containing abc.default gives Thunderbird\Profiles\abc.default in
        /// the box.
        /// </summary>
        private void _autoLocateTB_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first means a failed search leaves the box empty and Next disabled.
            _folderPath.Text = string.Empty;

            // Get the root
            string strPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                                    + ((OwnerWizard as ApplicationController).AppData.SourceStoreType == StoreType.kStoreTypePostbox ? "\\Postbox\\Profiles" : "\\Thunderbird\\Profiles");

            // Confirm we can see the Profiles folder
            if (System.IO.Directory.Exists(strPath))
            {
                // Now search down for a *.default folder inside Profiles
                foreach (var folder in System.IO.Directory.EnumerateDirectories(strPath))
                {
                    // It is okay to break after .default is found
                    if (folder.EndsWith(".default", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Only the first directory ending in .default is taken, in enumeration
                        // order. When none matches, strPath stays the Profiles folder itself, and
                        // the check below rejects it.
                        strPath += "\\" + System.IO.Path.GetFileName(folder);
                        // Stopping here keeps the first match even when several profile folders
                        // end in .default.
                        break;
                    }
                }
            }

            // Still can't find
            if (!System.IO.Directory.Exists(strPath) || !strPath.EndsWith(".default", StringComparison.InvariantCultureIgnoreCase))
            {
                // Reached when the Profiles folder is missing or holds no .default folder.
                System.Windows.MessageBox.Show(ProductResources.TBLocateFailedLabel);
                // The box stays empty from the clear at the start, so the user must browse
                // instead.
                return;
            }

            // Found it
            _folderPath.Text = strPath;
        }

        /// <summary>
        /// Sets the export format first, then checks the path, then opens or reuses the store, and
        /// switches the view only after the load request is fired.
        /// </summary>
        private void Next_Button_Click(object sender, RoutedEventArgs e)
        {
            // Common
            var appData = (OwnerWizard as ApplicationController).AppData; // App Controller will have Application data
            // Holding Shift while clicking Next picks the MAPI-based PST format instead of plain
            // PST; the message box only announces the choice.
            if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
            {
                System.Windows.MessageBox.Show("Conversion will done using Outlook MAPI.");

                appData.ExportOptions.ExportFormat = StoreType.kStoreTypeOrphanPSTMAPI;
            }
            else
                appData.ExportOptions.ExportFormat = StoreType.kStoreTypePST;

            // Confirm the selected source is a directory or file that exists
            if (!System.IO.Directory.Exists(_folderPath.Text) && !System.IO.File.Exists(_folderPath.Text))
            {
                // The path is added on its own line so the user sees what failed. An empty path
                // fails both Exists checks too, so it also stops here.
                MessageBox.Show(ProductResources.InvalidEmailSourceMessage + "\r\n" + _folderPath.Text);

                return;
            }

            // Okay
            if (_folderPath.Text.Length > 0)
            {
                // Default behavior, pretty much open a new one
                bool bLoad = true;

                // A null Stores means nothing is open yet, so the source is always loaded.
                if (appData.Stores != null)
                {
                    // When the chosen path is already open, it is kept as is: nothing is closed
                    // and nothing is reloaded. Otherwise every open store is closed before the new
                    // one loads.
                    if (appData.Stores.Any(x => x.Path == _folderPath.Text))
                        bLoad = false;
                    else
                    {
                        // ToList iterates over a snapshot, so the loop is unaffected if firing the
                        // close changes Stores.
                        foreach (var store in appData.Stores.ToList())
                            appData.FireStoreClosed(this, store);
                    }
                }

                // Opening the store has to be done first
                if (bLoad)
                    appData.FireStoreLoadOccurred(this, appData.SourceStoreType, new string[] { _folderPath.Text });

                // Now we can move places without jitteriness
                (OwnerWizard as ApplicationController).AppStatus = AppStatus.StoreContentViewName;
            }
        }

        /// <summary>
        /// Returns to whichever view the controller's back stack holds below this one.
        /// </summary>
        private void Previous_Button_Click(object sender, RoutedEventArgs e)
        {
            OwnerWizard.SwitchToBackView();
        }

        /// <summary>
        /// An OLM archive is a single file, so it gets a file dialog; every other source type is a
        /// folder. Cancelling either dialog leaves the current path unchanged.
        /// </summary>
        private void Browse_Button_Click(object sender, RoutedEventArgs e)
        {
            if ((OwnerWizard as ApplicationController).AppData.SourceStoreType == StoreType.kStoreTypeOLMArchive)
            {
                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

                // Filter for the files
                dlg.Filter = ProductResources.OLMFileFilter;

                // Show the file open dialog
                if (dlg.ShowDialog() == true)
                    _folderPath.Text = dlg.FileName;
            }
            else
            {
                // See if user wants to change the folder
                using (var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
                {
                    // Default to current
                    if (System.IO.Directory.Exists(_folderPath.Text))
                        folderBrowserDialog.SelectedPath = _folderPath.Text;

                    // The source must already exist, so creating a folder from the dialog is not
                    // offered.
                    folderBrowserDialog.ShowNewFolderButton = false;
                    folderBrowserDialog.Description = ProductResources.SelectSourceLabel;

                    // OK?
                    if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        _folderPath.Text = folderBrowserDialog.SelectedPath;
                    }
                }
            }
        }

        private void _folderPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any non-empty text enables Next; whether the path exists is checked only on click.
            _nextButton.IsEnabled = _folderPath.Text.Length > 0;
        }

        private void Link_Button_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag picks the action; a tag with no matching case does nothing.
            switch ((sender as Button).Tag.ToString())
            {
                default:
                    break;

                case "About":
                    // The dialog is modal and owned by the main window, so the wizard waits until
                    // it is closed.
                    new AboutDialog() { Owner = App.Current.MainWindow }.ShowDialog();
                    break;

                case "Feedback":
                    (OwnerWizard as ApplicationController).AppStatus = AppStatus.FeedbackViewName;
                    break;

                case "Shop":
                    // Hands the purchase link to the shell, which opens it with its default
                    // handler.
                    Process.Start((OwnerWizard as ApplicationController).AppData.PurchaseLink);
                    break;

                case "Register":
                    new RegistrationWindow() { Owner = App.Current.MainWindow }.ShowDialog();
                    break;

            }
        }

        /// <summary>
        /// Replaces the hint box's content with the RTF hint for the current source type.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var rtfStream = default(System.IO.MemoryStream);

            // Always default back
            var appData = (OwnerWizard as ApplicationController).AppData;
            // Collapsing first means only the Thunderbird and Postbox cases show the auto-locate
            // button again; every other type leaves it hidden.
            _autoLocateTB.Visibility = Visibility.Collapsed;

            switch (appData.SourceStoreType)
            {
                default:
                    // Any source type without its own case, such as MBOX, gets the MBOX hint. Each
                    // resource string is turned into bytes with the system default encoding before
                    // being read as RTF.
                    rtfStream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(ProductResources.MBOXHint));
                    break;

                case StoreType.kStoreTypeAppleMailDB:
                    rtfStream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(ProductResources.AppleMailDBHint));
                    break;

                case StoreType.kStoreTypeAppleMailArchive:
                    rtfStream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(ProductResources.AppleArchiveHint));
                    break;

                case StoreType.kStoreTypeOLMArchive:
                    rtfStream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(ProductResources.OLMArchiveHint));
                    break;

                case StoreType.kStoreTypeMSEArchive:
                    rtfStream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(ProductResources.EntourageArchiveHint));
                    break;

                case StoreType.kStoreTypeThunderbird:
                    rtfStream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(ProductResources.ThunderbirdDBHint));
                    _autoLocateTB.Visibility = Visibility.Visible;
                    break;

                case StoreType.kStoreTypePostbox:
                    rtfStream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(ProductResources.PostboxDBHint));
                    _autoLocateTB.Visibility = Visibility.Visible;
                    break;

                case StoreType.kStoreTypeEMLAssets:
                    rtfStream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(ProductResources.EMLHint));
                    break;
                }

            // Now get the RTF's loaded into the window
            _hintRTB.SelectAll();
            // Selecting everything and clearing it removes the old hint, so the load replaces the
            // content instead of inserting into it.
            _hintRTB.Selection.Text = "";
            _hintRTB.Selection.Load(rtfStream, System.Windows.DataFormats.Rtf);
            // Collapsing the selection to its start and scrolling to the top shows the new hint
            // from its beginning, with nothing highlighted.
            _hintRTB.Selection.Select(_hintRTB.Selection.Start, _hintRTB.Selection.Start);
            _hintRTB.ScrollToHome();
        }
    }
}
