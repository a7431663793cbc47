/*
 * The main window hands its controlView to the presentation control view model once its data
 * context is set, and asks for confirmation before closing with unsaved changes.
 */
using BeamerApp.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace BeamerApp
{
    /// <summary>
    /// The menu, the editing view and, while presenting, the presentation control view.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Casts the new DataContext to MainViewModel; App sets the context right after
            // construction.
            DataContextChanged += (s, e) => ((MainViewModel)DataContext).PresentationControlViewModel.ControlView = controlView;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            var viewModel = (MainViewModel)DataContext;
            // Answering No cancels the close. Answering Yes, or having no changes, lets it
            // proceed, and App then shuts down through its Closed handler.
            if (viewModel.FileChanged && MessageBox.Show("De presentatie is gewijzigd. Afsluiten zonder op te slaan?", "BeamerApp", MessageBoxButton.YesNo) == MessageBoxResult.No)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }
    }
}
