/*
 * Code-behind of a wizard page for a song; FocusOnStart returns the searchTxt box from its markup.
 */
using BeamerApp.Plugin.Core.Wizard;
using System.Windows;
using System.Windows.Controls;

namespace BeamerApp.Views.Wizard
{
    public partial class SelectSongPart : UserControl, IWizardPageView
    {
        public SelectSongPart()
        {
            InitializeComponent();
        }

        public FrameworkElement FocusOnStart()
        {
            return searchTxt;
        }
    }
}
