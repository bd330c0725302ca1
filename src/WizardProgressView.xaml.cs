/*
 * Holds a cancel flag for the wizard's progress screen. PostloadView clears the flag each time the
 * view is shown, the cancel button sets it, and Cancel() reports it to whoever polls it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GardaTec
{
    /// <summary>
    /// Interaction logic for WizardProgressView.xaml
    /// </summary>
    public partial class WizardProgressView : WizardSubviewBase
    {
        /// <summary>
        /// Marked volatile so that a Cancel() call on another thread sees the button's write.
        /// </summary>
        private volatile bool _cancel = false;

        public WizardProgressView(WizardControllerBase wizController)
            : base(wizController)
        {
            InitializeComponent();
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

       /// <summary>
       /// The flag is reset on every entry so a cancel from an earlier run does not stop the next
       /// one.
       /// </summary>
       public override void PostloadView(WizardDirection dir)
        {
            _cancel = false;
        }

        public bool Cancel()
        {
            return _cancel;
        }

        private void _cancelButton_Click(object sender, RoutedEventArgs e)
        {
            _cancel = true;
        }
        
    }
}
