/*
 * Groups what a page or a definition can ask of the wizard: adding pages and slide content, moving
 * on, reading a setting by its Guid and storing string variables by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BeamerApp.Plugin.Core.Wizard
{
    /// <summary>
    /// The running wizard as its pages and definitions see it.
    /// </summary>
    public interface IWizard
    {
        /// <summary>
        /// An ObservableCollection raises change events on add, remove and replace, so anything
        /// bound to it follows the page list.
        /// </summary>
        ObservableCollection<IWizardPage> WizardPages { get; set; }

        void AddPage(WizardPageType page);
        void AddPage(IWizardPage page);
        void AddPage(WizardPageType page, int id);
        void AddPage(WizardPageType page, int id, string TAG);
        WizardSetting GetSetting(Guid id);
        void GoToNextPage();
        void AddSong(int liedId, List<int> verzen, Guid iconId, bool useNotenBalk);
        void AddSong(int liedId, List<int> verzenZonderNotenbalk, bool useNotenBalk);
        void AddBijbelTekst(int iD, int startChapter, int startVers, int endChapter, int endVers, Dictionary<string, string> variables);
        void AddChurchSpecific(int iD, Dictionary<string, string> variables);
        void AddPowerpointPresentation(string file, string fullPath);
        void AddTempVariable(string variableName, string value);
        string GetTempVariable(string variableName);
        IWizardPage GetPage(WizardPageType page);
        void AddVariableToAllSlides(string variableName, string value);
    }
}
