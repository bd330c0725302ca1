/*
 * Lets the user choose an output folder and starts the export. PostloadView shows or hides the
 * ignore-empty checkbox depending on the source store type. Next asks for a folder, warns trial
 * users, fires the export through AppData, and then moves to the progress view. Cancel asks the
 * running load to stop through the shared progress object.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using GardaTec.Resources;
using TorneTia;

namespace GardaTec
{
    /// <summary>
    /// Interaction logic for WizardStoreContentView.xaml
    /// </summary>
    public partial class WizardStoreContentView : WizardSubviewBase
    {
        public WizardStoreContentView(WizardControllerBase wizController)
            : base(wizController)
        {
            InitializeComponent();
        }

        public override void PostloadView(WizardDirection dir)
        {
            StoreType currentStoreType = (OwnerWizard as ApplicationController).AppData.SourceStoreType;
            // Thunderbird, Postbox and MBOX sources hide the ignore-empty checkbox; every other
            // store type shows it. This runs on each entry, so a change of source type is
            // reflected.
            if (currentStoreType == StoreType.kStoreTypeThunderbird ||
                currentStoreType == StoreType.kStoreTypePostbox ||
                currentStoreType == StoreType.kStoreTypeMBOXAssets)
            {
                _ignoreEmptyCheckbox.Visibility = Visibility.Collapsed;
            }
            else
            {
                _ignoreEmptyCheckbox.Visibility = Visibility.Visible;
            }
        }

        private void Next_Button_Click(object sender, RoutedEventArgs e)
        {
            // The WinForms dialog is disposed by the using block. Closing it without OK leaves the
            // view and AppData unchanged.
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                folderDialog.Description = ProductResources.FolderSelectionLabel;
                if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    AppData data = (OwnerWizard as ApplicationController).AppData;
                    if ( data.IsTrialMode )
                    {
                        // Trial users see the message, but the export still starts afterwards.
                        System.Windows.MessageBox.Show(ProductResources.TrialMessage);
                    }
                    data.FireBeginExport(this, data.ExportOptions, folderDialog.SelectedPath);
                    (OwnerWizard as ApplicationController).AppStatus = AppStatus.ProgressView;
                }
            }
        }

        private void Previous_Button_Click(object sender, RoutedEventArgs e)
        {
            OwnerWizard.SwitchToBackView();
        }

        private void Cancel_Button_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as AppData).LoadingProgress.CancelProgress = true;
        }
    }
}
