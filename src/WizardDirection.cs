/*
 * Navigation direction, forward or backward, handed to the wizard subview load hooks.
 */
namespace GardaTec
{
    public enum WizardDirection
    {
        kWizardDirectionForward,
        kWizardDirectionBackward
    }
}
