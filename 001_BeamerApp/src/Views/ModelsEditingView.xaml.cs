/*
 * Code-behind for a window that implements ISlideModelEditView; it loads its XAML layout and then
 * attaches itself to the application's main window.
 */
using System.Windows;
using System.Windows.Controls;
using BeamerApp.Controls;
using BeamerApp.ViewModels;

namespace BeamerApp.Views
{
    /// <summary>
    /// Interaction logic for ModelsEditingView.xaml
    /// </summary>
    public partial class ModelsEditingView : Window, ISlideModelEditView
    {
        public ModelsEditingView()
        {
            InitializeComponent();
            // Making App.BeamerappMainWindow the owner keeps this window above the main window,
            // and it is minimized and closed together with it.
            this.Owner = App.BeamerappMainWindow;
        }
    }
}
