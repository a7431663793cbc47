/*
 * Hosts wizard pages: ChangePage swaps the displayed page view, binds the page as its data context
 * and focuses the control the view names.
 */
using BeamerApp.ViewModels;
using BeamerApp.Plugin.Core.Wizard;
using System.Windows;
using System.Windows.Controls;

namespace BeamerApp.Views
{
    /// <summary>
    /// Interaktionslogik für WizardView.xaml
    /// </summary>
    public partial class WizardView : Window, IView, IWizardView
    {

        public WizardView()
        {
            InitializeComponent();
            this.Owner = App.BeamerappMainWindow;
        }

        void IView.Close()
        {
            base.Close();
        }

        public void ChangePage(IWizardPage page)
        {
            // Clearing first keeps only the current page's view in the panel.
            ContentStackPanel.Children.Clear();
            // The view must be a FrameworkElement, or the null-forgiving casts below throw.
            var view = page.GetPageView();
            (view as FrameworkElement)!.DataContext = page;
            (view as FrameworkElement)!.Loaded += (s, e) =>
            {
                // Once the view is loaded, focus is set again; a text box also gets its caret
                // moved after its last character.
                var toFocus = view.FocusOnStart();
                if (toFocus != null)
                {
                    toFocus.Focus();
                    if (toFocus is TextBox tb)
                    {
                        tb.CaretIndex = tb.Text.Length;
                    }
                }
            };
            ContentStackPanel.Children.Add((view as FrameworkElement)!);
            // Focus is also requested right away, before the Loaded handler runs.
            var toFocus0 = view.FocusOnStart();
            if (toFocus0 != null)
            {
                toFocus0.Focus();
            };
            
        }
    }
}
