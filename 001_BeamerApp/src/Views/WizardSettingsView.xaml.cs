/*
 * Code-behind for a wizard settings window owned by the main window, with a DataContext that must
 * be a WizardSettingsViewModel. Its one handler reads a chosen image file into the presentation's
 * image library and points a setting at it.
 */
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

        /// <summary>
        /// Adds an image file to the presentation's library and makes it the setting's icon.
        /// </summary>
        private void AddImage_Click(object sender, RoutedEventArgs e)
        {
            // CheckFileExists makes the dialog reject names that do not exist, so ReadAllBytes
            // gets a file that existed when the dialog closed.
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Afbeeldingen|*.jpg;*.png;*.bmp", CheckFileExists = true };
            if (dialog.ShowDialog() == true)
            {
                // The image bytes are stored in the library under a new Guid, and the setting
                // holds only that ID. The button's DataContext must be a WizardSettingWrapper.
                var image = new Entities.LibraryImage { ID = System.Guid.NewGuid(), Name = System.IO.Path.GetFileNameWithoutExtension(dialog.FileName), Image = System.IO.File.ReadAllBytes(dialog.FileName) };
                ((WizardSettingsViewModel)DataContext).Presentation.LibraryImages.Add(image);
                ((ViewModels.StyleEditing.WizardSettingWrapper)((FrameworkElement)sender).DataContext).Value = image.ID;
            }
        }
    }
}
