/*
 * A page is tied to the wizard through InitializePage, tells through CanGoToNext whether the
 * wizard may move on, turns its input into slides and supplies its view.
 */
using System;

namespace BeamerApp.Plugin.Core.Wizard
{
    /// <summary>
    /// One page of the wizard.
    /// </summary>
    public interface IWizardPage
    {
        string Tag { get; set; }
        bool IsDefaultPage { get; set; }
        string Name { get; }

        void InitializePage(IWizard currentWizard);
        bool CanGoToNext();
        void GoToNextPage();
        void WizardPageToSlides();
        WizardPageType GetDefaultPageType();
        void UseIcon(Guid guid);
        bool IsSettingsPage();
        void AddVariable(string variableName, string value);
        IWizardPageView GetPageView();
    }
}
