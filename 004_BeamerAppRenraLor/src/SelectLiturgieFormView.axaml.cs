/*
 * A wizard page view that loads its markup in the constructor and returns null from FocusOnStart
 * instead of a focus target.
 */
using System.Windows;
using System.Windows.Controls;
using BeamerApp.Plugin.Core.Wizard;

namespace BeamerApp.RenraLor;
public partial class SelectLiturgieFormView: UserControl, IWizardPageView
{
    public SelectLiturgieFormView()
    {
        InitializeComponent();
    }

    public FrameworkElement FocusOnStart()
    {
        return null;
    }
}
