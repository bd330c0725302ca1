/*
 * Base for the wizard's pages: each keeps the controller that owns it and exposes itself as its
 * View.
 */
namespace GardaTec
{
    public class WizardSubviewBase : System.Windows.Controls.UserControl, IWizardSubview
    {
        public WizardSubviewBase(WizardControllerBase ownerWizard)
        {
            _ownerWizard = ownerWizard;
        }

        public WizardControllerBase OwnerWizard { get { return _ownerWizard; } }
        public System.Windows.Controls.UserControl View { get { return this; } }

        #region IWizardSubview Members
        /// <summary>
        /// No-op hooks for pages to override; each gets the wizard direction.
        /// </summary>
        public virtual void PreloadView(WizardDirection dir) { }

        public virtual void PostloadView(WizardDirection dir) { }

        #endregion

        private WizardControllerBase  _ownerWizard;
    }
}
