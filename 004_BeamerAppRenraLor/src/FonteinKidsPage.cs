/*
 * Provides a wizard page for a children's segment. FonteinSoort selects which of two
 * church-specific parts is added, with a theme text passed to it. FonteinSoort and the theme
 * travel between instances through the wizard's temp variables, so a later page of this type
 * starts with what an earlier one chose.
 */
using BeamerApp.Plugin.Core.Wizard;
using System;
using System.Collections.Generic;

namespace BeamerApp.RenraLor
{
    class FonteinKidsPage : WizardPage
    {
        public string Thema { get; set; }
        private int _fonteinSoort;
        private bool _showThema;
        /// <summary>
        /// Each set also recomputes ShowThema; for example, 3, used by the afternoon service, hides
        /// the theme.
        /// </summary>
        public int FonteinSoort
        {
            get => _fonteinSoort; set
            {
                _fonteinSoort = value;
                OnPropertyChanged();
                ShowThema = value <= 1;
            }
        }

        public bool ShowThema { get => _showThema; set { _showThema = value; OnPropertyChanged(); } }

        public override string Name
        {
            get => "Fonteinkids";
            set { }
        }

        public FonteinKidsPage(int selectedIndex)
        {
            FonteinSoort = selectedIndex;
        }

        public override void InitializePage(IWizard currentWizard)
        {
            // Values 0 to 2 are replaced by the stored choice, or by 0 when none is stored, while
            // higher values keep the constructor value. Example: a first page stored "1", so a
            // second page built with 0 becomes 1.
            if (FonteinSoort <= 2)
            {
                if (string.IsNullOrWhiteSpace(currentWizard.GetTempVariable("FonteinSoort")))
                {
                    FonteinSoort = 0;
                }
                else
                {
                    FonteinSoort = int.Parse(currentWizard.GetTempVariable("FonteinSoort"));
                }
            }
            ShowThema = FonteinSoort <= 1;
            Thema = currentWizard.GetTempVariable("FonteinThema");
            base.InitializePage(currentWizard);
        }

        public override void GoToNextPage()
        {
            _currentWizard.AddTempVariable("FonteinThema", Thema);
            // Thema is always stored, but FonteinSoort only when it is 0 or 1.
            if (FonteinSoort <= 1)
            {
                _currentWizard.AddTempVariable("FonteinSoort", FonteinSoort.ToString());
            }
            base.GoToNextPage();
        }

        public override void WizardPageToSlides()
        {
            // Case 0 uses the Fonteinkids1234ID setting and case 1 uses Fonteinkids1256ID; any
            // other value adds nothing.
            switch (FonteinSoort)
            {
                case 0:
                    _currentWizard.AddChurchSpecific(int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.Fonteinkids1234ID).Value.ToString()),
                    new Dictionary<string, string>() { { "Thema", Thema } });
                    break;
                case 1:
                    _currentWizard.AddChurchSpecific(int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.Fonteinkids1256ID).Value.ToString()),
                new Dictionary<string, string>() { { "Thema", Thema } });
                    break;
            }
        }

        public override bool CanGoToNext()
        {
            // Blocks moving on until Thema holds non-whitespace text, whatever FonteinSoort is.
            return !String.IsNullOrWhiteSpace(Thema);
        }

        public override IWizardPageView GetPageView()
        {
            return new FonteinKidsPageView();
        }

        public bool ShouldNotRemove()
        {
            return false;
        }
    }
}
