/*
 * Window code-behind that loads its XAML layout and attaches to the main window.
 */
namespace BeamerApp.Views;

using BeamerApp.ViewModels;
using BeamerApp.Views;
using System.Windows;

/// <summary>
/// Interaction logic for LicenseCreatorView.xaml
/// </summary>
public partial class LicenseCreatorView : Window, IView
{
    public LicenseCreatorView()
    {
        InitializeComponent();
        // Setting the main window as owner keeps this window above it and minimizes it along with
        // it.
        Owner = App.BeamerappMainWindow;
    }
}
