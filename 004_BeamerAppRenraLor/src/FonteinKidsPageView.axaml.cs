/*
 * A wizard page view whose visual layout is defined in its markup and loaded when the control is
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;
using BeamerApp.Plugin.Core.Wizard;

namespace BeamerApp.RenraLor;
public partial class FonteinKidsPageView : UserControl, IWizardPageView
{
    public FonteinKidsPageView()
    {
        InitializeComponent();
    }

    public FrameworkElement FocusOnStart()
    {
        // Returns null instead of naming a control to focus when the page starts.
        return null;
    }

    private void ComboBox_SelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
    }
}
