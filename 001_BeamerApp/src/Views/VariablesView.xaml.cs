/*
 * Code-behind for a window that loads its XAML, takes the main application window as owner and
 * closes itself when its button is clicked.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace BeamerApp.Views
{
    /// <summary>
    /// Interaktionslogik für VariablesView.xaml
    /// </summary>
    public partial class VariablesView : Window
    {
        public VariablesView()
        {
            InitializeComponent();
            // An owned window stays above its owner and is minimized and closed together with it.
            this.Owner = App.BeamerappMainWindow;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void DataGrid_AddingNewItem(object sender, AddingNewItemEventArgs e)
        {
            
        }
    }
}
