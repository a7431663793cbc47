/*
 * Code-behind for a window that implements IView; its constructor does nothing beyond loading the
 * layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using BeamerApp.Controls;
using BeamerApp.ViewModels;

namespace BeamerApp.Views
{
    /// <summary>
    /// Interaction logic for OpenOnlineView.xaml
    /// </summary>
    public partial class OpenOnlineView : Window , IView
    {
        public OpenOnlineView()
        {
            InitializeComponent();
        }
    }
}
