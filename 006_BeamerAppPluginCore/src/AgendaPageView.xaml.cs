/*
 * Loads the XAML of a wizard page view and names its middagDienstTxt element as the one to focus
 * when the page shows.
 */
using System.Windows;
using System.Windows.Controls;
using BeamerApp.Plugin.Core.Wizard;

namespace BeamerApp.Plugin.Core
{
    public partial class AgendaPageView : UserControl, IWizardPageView
    {
        public AgendaPageView()
        {
            InitializeComponent();
        }

        public FrameworkElement FocusOnStart()
        {
            return middagDienstTxt;
        }
    }
}
