/*
 * Holds the collection names entered in the wizard. On export it passes them to the wizard as the
 * church-specific collection part, and includes next week's names only when the constructor flag
 * asks for them.
 */
using System.Collections.Generic;
using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.Core;

namespace BeamerApp.Plugin.Core
{
    public class CollectePage : WizardPage
    {
        /// <summary>
        /// Initializes a new instance of the CollectePage class.
        /// </summary>
        public CollectePage(bool volgendeWeekCollectes)
        {
            // The names start empty rather than null, so the dictionaries and whitespace checks
            // below get text even if the view never sets them.
            VolgendeWeekCollectes = volgendeWeekCollectes;
            TweedeCollecte = string.Empty;
            EersteCollecte = string.Empty;
            TweedeCollecteVW = string.Empty;
            EersteCollecteVW = string.Empty;
        }

        public bool VolgendeWeekCollectes { get; set; }

        public override string Name { get { return "Collecte"; } set { } }

        public string TweedeCollecte { get; set; }
        public string EersteCollecte { get; set; }

        public string TweedeCollecteVW { get; set; }
        public string EersteCollecteVW { get; set; }

        public override bool CanGoToNext()
        {
            return true;
        }

        public override IWizardPageView GetPageView()
        {
            return new CollectePageView();
        }

        public override void WizardPageToSlides()
        {
            // With the flag set, six keys are sent; otherwise only this week's three are sent.
            if (VolgendeWeekCollectes)
            {
                // HeeftTweedeCollecte is "False" when the second name is empty or whitespace only,
                // such as "  ", and "True" otherwise. The collection setting's value must parse as
                // an int or int.Parse throws.
                _currentWizard.AddChurchSpecific((int.Parse(_currentWizard.GetSetting(WizardConstants.CollecteOnderdeelID).Value.ToString())), new Dictionary<string, string>() {
            { "EersteCollecte", EersteCollecte },
            { "TweedeCollecte", TweedeCollecte },
            { "HeeftTweedeCollecte", (!string.IsNullOrWhiteSpace(TweedeCollecte)).ToString() },
            { "EersteCollecteVW", EersteCollecteVW },
            { "TweedeCollecteVW", TweedeCollecteVW },
            { "HeeftTweedeCollecteVW", (!string.IsNullOrWhiteSpace(TweedeCollecteVW)).ToString() }
        
        });
                return;
            }
            _currentWizard.AddChurchSpecific((int.Parse(_currentWizard.GetSetting(WizardConstants.CollecteOnderdeelID).Value.ToString())), new Dictionary<string, string>() {
            { "EersteCollecte", EersteCollecte },
            { "TweedeCollecte", TweedeCollecte },
            { "HeeftTweedeCollecte", (!string.IsNullOrWhiteSpace(TweedeCollecte)).ToString() }
        
        });
        }

    }
}
