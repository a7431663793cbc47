/*
 * Loads the XAML of a wizard page view and returns null from FocusOnStart, so no element gets the
 * focus on start.
 */
using BeamerApp.Plugin.Core.Wizard;
using System.Windows.Controls;

namespace BeamerApp.GKvRaltetec;

public partial class SelectLiturgieFormView : UserControl, IWizardPageView
{
    public SelectLiturgieFormView()
    {
        InitializeComponent();
    }

    public System.Windows.FrameworkElement FocusOnStart()
    {
        return null;
    }
}
