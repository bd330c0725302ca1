/*
 * Drives a wizard by swapping the content of a parent ContentControl between subviews keyed by
 * enum states. Derived controllers fill the subview dictionary. SetNextState queues each switch on
 * the parent's dispatcher, runs the subview's preload and postload hooks around the swap, and
 * records the state on a back stack that SwitchToBackView unwinds.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using TorneTia;
using GardaTec.Resources;
using GardaTec.Properties;
using System.Windows.Threading;

namespace GardaTec
{
    public class WizardControllerBase
    {
        public WizardControllerBase(System.Windows.Controls.ContentControl parent)
        {
            _viewParent = parent;
        }

        protected void SetNextState(WizardDirection direction, System.Enum nextStateName)
        {
            // Do not directly switch views here, use a dispatcher to ensure thread safety
            if (nextStateName != null)
            {
                _viewParent.Dispatcher.BeginInvoke((Action)(() =>
                {
                    // A null entry for the state makes the queued switch do nothing and push
                    // nothing.
                    var wizardSubview = _wizardSubviewControllers[nextStateName];

                    if (wizardSubview != null)
                    {
                        wizardSubview.PreloadView(direction);

                        _viewParent.Content = wizardSubview.View;

                        wizardSubview.PostloadView(direction);

                        // The pushed state is the one now shown, so the top of the stack is the
                        // current view.
                        _backViewStack.Push(nextStateName);
                    }
                }));
            }
        }

        public void SwitchToBackView()
        {
            if (_backViewStack.Count > 1)
            {
                // Do a double pop because the current state is atop the stack
                _backViewStack.Pop();

                // Example: with the stack holding Welcome, Content and Report, Report is popped,
                // then Content is popped and shown again, and pushing it back leaves Welcome and
                // Content. With one entry, there is no earlier view and nothing happens.
                SetNextState(WizardDirection.kWizardDirectionBackward, _backViewStack.Pop());
            }
        }

        private System.Windows.Controls.ContentControl _viewParent;
        private Stack<System.Enum>              _backViewStack = new Stack<System.Enum>();

        protected Dictionary<System.Enum, IWizardSubview>	_wizardSubviewControllers = new Dictionary<System.Enum, IWizardSubview>();
    }
}
