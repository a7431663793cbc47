using System.Windows;
using System.Windows.Controls;
using BeamerApp.Controls;
using BeamerApp.ViewModels;

namespace BeamerApp.Views
{
    /// <summary>
    /// Interaction logic for WizardSettingsView.xaml
    /// </summary>
    public partial class WizardSettingsView : Window, IView
    {
        public WizardSettingsView()
        {
            InitializeComponent();
            this.Owner = App.BeamerappMainWindow;
        }
    }
}
