/*
 * Code-behind of a wizard page for a Bible part; FocusOnStart returns the searchTxt box from its
 * markup.
 */
using BeamerApp.Plugin.Core.Wizard;
using System.Windows;
using System.Windows.Controls;

namespace BeamerApp.Views.Wizard
{
    public partial class SelectBiblePart : UserControl, IWizardPageView
    {
        public SelectBiblePart()
        {
            InitializeComponent();
        }

        public FrameworkElement FocusOnStart()
        {
            return searchTxt;
        }
    }
}
