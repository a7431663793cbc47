/*
 * Code-behind for a window that only loads its XAML and sets the main application window as its
 * owner.
 */
using BeamerApp.ViewModels;
using System.Windows;

namespace BeamerApp.Views.DataMaintenance.Songs
{
    /// <summary>
    /// Interaktionslogik für VersImagesEditingView.xaml
    /// </summary>
    public partial class VersImagesEditingView : Window, IView
    {
        public VersImagesEditingView()
        {
            InitializeComponent();
            this.Owner = App.BeamerappMainWindow;
        }

        /// <summary>
        /// Explicit implementation so code holding the window as IView can close it; it forwards to
        /// the inherited Window.Close.
        /// </summary>
        void IView.Close()
        {
            base.Close();
        }
    }
}
