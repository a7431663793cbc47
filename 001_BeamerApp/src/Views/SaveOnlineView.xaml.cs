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
    /// Interaction logic for SaveOnlineView.xaml
    /// </summary>
    public partial class SaveOnlineView : Window, IView
    {
        public SaveOnlineView()
        {
            InitializeComponent();
        }
    }
}
