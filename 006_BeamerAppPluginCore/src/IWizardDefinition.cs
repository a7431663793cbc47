using System;
using System.Collections.Generic;
using BeamerApp.Plugin.Core.Wizard;

namespace BeamerApp.Plugin.Core
{
    /// <summary>
    /// One congregation's wizard: its settings, its starting pages and the hooks around each page.
    /// </summary>
    public interface IWizardDefinition
    {
        Guid ID { get; }
        string Name { get; }
        string ShortName { get; }
        string Description { get; }
        List<WizardSetting> Settings { get; set; }

        void CreateStartingWizardPages(IWizard wizard);
        void BeforeSlideToPresentation(IWizardPage page, IWizard wizard);
        void SlidesAddedToPresentation(IWizardPage page, IWizard wizard);
    }
}
