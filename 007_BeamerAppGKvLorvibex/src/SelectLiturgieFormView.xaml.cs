/*
 * Code-behind for the settings page's WPF view; it loads its XAML and requests no starting focus.
 */
using BeamerApp.Plugin.Core.Wizard;
using System.Windows.Controls;

namespace BeamerApp.GKvLorvibex;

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
