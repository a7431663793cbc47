using System.Windows;

namespace BeamerApp.Plugin.Core.Wizard
{
    /// <summary>
    /// The view of a wizard page.
    /// </summary>
    public interface IWizardPageView
    {
        /// <summary>
        /// The element that gets the focus when the page shows, or null.
        /// </summary>
        FrameworkElement FocusOnStart();
    }
}
