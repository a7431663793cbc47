/*
 * Loads the XAML of a wizard page view and names its eersteCollecteTxt element as the one to focus
 * when the page shows.
 */
using System.Windows;
using System.Windows.Controls;
using BeamerApp.Plugin.Core.Wizard;

namespace BeamerApp.Plugin.Core
{
    public partial class CollectePageView : UserControl, IWizardPageView
    {
        public CollectePageView()
        {
            InitializeComponent();
        }

        public FrameworkElement FocusOnStart()
        {
            return eersteCollecteTxt;
        }
    }
}
