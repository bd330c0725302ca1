/*
 * Contract for a wizard step: its view, plus hooks before and after loading, each given the
 * direction.
 */
using System.Windows.Controls;

namespace GardaTec
{
    public interface IWizardSubview
    {
        UserControl View {
            get;
        }

        void PreloadView(WizardDirection dir);
        void PostloadView(WizardDirection dir);
    }
}
