/*
 * Code-behind for a slide sidebar whose DataContext must be a PresentationControlViewModel.
 * SetPosistion scrolls the sidebar's parent ScrollViewer so that the item just before the selected
 * slide sits at the top. The mouse handlers set IsSelecting for the length of a left click, so a
 * selection made by clicking does not also move the scroll position.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BeamerApp.ViewModels;

namespace BeamerApp.Views
{
    /// <summary>
    /// Interaction logic for PresentationControlView.xaml
    /// </summary>
    public partial class PresentationControlView : UserControl , IPresentationControlView
    {
        public PresentationControlView()
        {
            InitializeComponent();
        }


        public void SetPosistion() {
                // While a click is in progress, the user picked the item directly, so the scroll
                // position is left alone.
                if (((PresentationControlViewModel)DataContext).IsSelecting)
                    return;

                // No scrolling happens for the first item or for the second-to-last item.
                if (sideBarLb.SelectedIndex == 0 || (sideBarLb.SelectedIndex == sideBarLb.Items.Count - 2)) return;
                FrameworkElement element = this.sideBarLb.ItemContainerGenerator.ContainerFromIndex(this.sideBarLb.SelectedIndex - 1) as FrameworkElement;
                if (element != null)
                {
                    // The bounds are measured relative to the visible area, so the current offset
                    // is added back in. For example, a top of 120 with an offset of 300 scrolls to
                    // 420. This relies on the list's parent being a ScrollViewer.
                    Rect bounds = element.TransformToAncestor(this.sideBarLb.Parent as ScrollViewer).TransformBounds(new Rect(new Point(), element.RenderSize));
                    (this.sideBarLb.Parent as ScrollViewer).ScrollToVerticalOffset(bounds.Top + (this.sideBarLb.Parent as ScrollViewer).VerticalOffset);
                }
           }

        private void sideBarLb_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((PresentationControlViewModel)DataContext).IsSelecting = true;
        }
        private void sideBarLb_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((PresentationControlViewModel)DataContext).IsSelecting = false;
        }

    }
}
