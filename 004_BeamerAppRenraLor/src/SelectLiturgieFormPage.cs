/*
 * Implements the settings page where the user picks a morning or afternoon service and its
 * optional parts; moving on rebuilds the wizard's page list from those choices. GoToNextPage trims
 * the list to its first two pages, then appends parts in a fixed order, reading church-specific
 * part numbers from AlbeviaWizardDefinition settings with int.Parse. The tags VOTUM, AMEN,
 * GELOOFSBELIJDENIS and TEKST set here are what AlbeviaWizardDefinition.BeforeSlideToPresentation
 * looks for when it assigns icons and variables. InitializePage must run before GoToNextPage or
 * WizardPageToSlides, since both use the wizard it stores.
 */
using BeamerApp.Core;
using BeamerApp.Plugin.Core;
using BeamerApp.Plugin.Core.Wizard;
using System;
using System.Collections.Generic;
using static BeamerApp.Plugin.Core.WizardConstants;

namespace BeamerApp.RenraLor
{
    class SelectLiturgieFormPage : ViewModel, IWizardPage
    {
        public string Tag { get; set; } = "";

        private IWizard _currentWizard;

        private Guid _icon;

        /// <summary>
        /// The defaults select a morning service with no law part, which CanGoToNext accepts as it
        /// stands.
        /// </summary>
        public SelectLiturgieFormPage()
        {
            OchtendMiddagIndex = 0;
            SelectedWet = false;
            SelectedGodsWil = false;
            SelectedNo = true;
            PlekVanWetIndex = 0;
            IsDefaultPage = false;
        }

        public bool IsDefaultPage { get; set; }

        public string Name { get { return "Liturgie instellingen"; } }

        /// <summary>
        /// 0 means morning; any other value takes the afternoon branch in GoToNextPage, though
        /// CanGoToNext only accepts 1.
        /// </summary>
        public int OchtendMiddagIndex { get; set; }

        /// <summary>
        /// 0 places the law part after the opening and the optional confession, and 1 places it
        /// after the song that follows the sermon.
        /// </summary>
        public int PlekVanWetIndex { get; set; }

        public bool SelectedWet { get; set; }

        public bool SelectedGodsWil { get; set; }

        public bool WetVoorPreek { get; set; }

        public bool SelectedNo { get; set; }

        public bool FonteinKids { get; set; }

        public bool FonteinMoment { get; set; }

        public bool SchuldBelijdenisGenadeVerkondiging { get; set; }

        /// <summary>
        /// Afternoon only: 0 adds just the creed song, while 1 also adds the General creed part
        /// before it.
        /// </summary>
        public int GeloofsBeleidinisIndex { get; set; }

        public string Thema { get; set; }

        public string Tekst { get; set; }

        public string Voorganger { get; set; }

        public bool AndereTekst { get; set; }

        public void GoToNextPage()
        {
            // Removing at index 2 until two pages remain drops what an earlier pass appended, so
            // going back and forward again does not duplicate the service.
            while (_currentWizard.WizardPages.Count > 2 )
            {
                _currentWizard.WizardPages.RemoveAt(2);
            }

            if (OchtendMiddagIndex == 0)
            {
                _currentWizard.AddTempVariable("IsMiddagDienst", false.ToString());
                // Morning order: opening, optional confession and grace, law if the position is 0,
                // prayer, optional children's page, reading, song, text, optional Fonteinmoment,
                // sermon, song, law if the position is 1, thanksgiving, optional children's page,
                // ending.
                BeginVanDienst();
                
                if (SchuldBelijdenisGenadeVerkondiging)
                {
                    AddSchuldBelijdenisGenadeVerkondiging();
                }

                // is plekvanwet gelijk aan 0 dan dan staat de wet aan het begin meteen na votum/zegen
                if (PlekVanWetIndex == 0)
                {
                    AddWetGedeelte();
                }

                _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.GebedOnderdeelID).Value.ToString()));

                if (FonteinKids)
                {
                    // Both morning children's pages start at 0, so the second one takes the kind
                    // chosen on the first from the temp variable.
                    _currentWizard.AddPage(new FonteinKidsPage(0));
                }

                _currentWizard.AddPage(WizardPageType.Reading);
                _currentWizard.AddPage(WizardPageType.Song);

                if (!AndereTekst)
                {
                    // The TEKST tag makes BeforeSlideToPresentation give this non-song page the
                    // LiturgieAanduiding variable.
                    _currentWizard.AddPage(WizardPageType.Reading, -1, "TEKST");
                }
                else
                {
                    _currentWizard.AddPage(WizardPageType.General, -1, "TEKST");
                }

                if (FonteinMoment)
                {
                    _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.FonteinmomentOnderdeelID).Value.ToString()));
                }
                
                _currentWizard.AddPage(new PreekPage(true));

                _currentWizard.AddPage(WizardPageType.Song);

                if (PlekVanWetIndex == 1)
                {
                    AddWetGedeelte();
                }

                _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.DankGebedOnderdeelID).Value.ToString()));

                if (FonteinKids)
                {
                    _currentWizard.AddPage(new FonteinKidsPage(0));
                }


                AddEndOfDienst();
            }
            else
            {
                // The afternoon has no confession, law or Fonteinmoment, adds a creed step after
                // the song that follows the sermon, and has a second prayer instead of
                // thanksgiving.
                _currentWizard.AddTempVariable("IsMiddagDienst", true.ToString());
                BeginVanDienst();

                _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.GebedOnderdeelID).Value.ToString()));

                if (FonteinKids)
                {
                    // InitializePage leaves 3 unchanged, and FonteinKidsPage.WizardPageToSlides
                    // maps it to no part.
                    _currentWizard.AddPage(new FonteinKidsPage(3));
                }

                _currentWizard.AddPage(WizardPageType.Reading);
                _currentWizard.AddPage(WizardPageType.Song);

                if (!AndereTekst)
                {
                    _currentWizard.AddPage(WizardPageType.Reading, -1, "TEKST");
                }
                else
                {
                    _currentWizard.AddPage(WizardPageType.General, -1, "TEKST");
                }                
                _currentWizard.AddPage(new PreekPage(true));

                _currentWizard.AddPage(WizardPageType.Song);

                if (GeloofsBeleidinisIndex == 0)
                {
                    // The GELOOFSBELIJDENIS tag gives this song the creed icon in
                    // BeforeSlideToPresentation.
                    _currentWizard.AddPage(WizardPageType.Song, -1, "GELOOFSBELIJDENIS");
                }
                else
                {
                    _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.GeloofsbelijdenisID).Value.ToString()));
                    _currentWizard.AddPage(WizardPageType.Song, -1, "GELOOFSBELIJDENIS");
                }

                _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.GebedOnderdeelID).Value.ToString()));

                if (FonteinKids)
                {
                    _currentWizard.AddPage(new FonteinKidsPage(3));
                }

                AddEndOfDienst();
            }
            _currentWizard.AddTempVariable("Thema", Thema);
            _currentWizard.AddTempVariable("Voorganger", Voorganger);
        }

        private void BeginVanDienst()
        {
            // The VOTUM tag lets the song added next get the standing icon.
            _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.votumEnZegenGroetOnderdeelID).Value.ToString()), "VOTUM");
            _currentWizard.AddPage(WizardPageType.Song);
        }

        private void AddEndOfDienst()
        {
            _currentWizard.AddPage(new CollectePage(false));
            _currentWizard.AddPage(WizardPageType.Song);
            // The AMEN tag gives the song added just before it the standing icon.
            _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.ZegenOnderdeelID).Value.ToString()), "AMEN");
            _currentWizard.AddPage(new AgendaPage());
        }

        private void AddSchuldBelijdenisGenadeVerkondiging()
        {
            _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.SchuldbelijdenisOnderdeelID).Value.ToString()));
            _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.GenadeverkondigingOnderdeelID).Value.ToString()));
        }

        private void AddWetGedeelte()
        {
            // Nothing is added when SelectedNo is set; otherwise SelectedWet picks the law part
            // and anything else picks the Gods wil part, followed by a song.
            if (!SelectedNo)
            {
                if (SelectedWet)
                {
                    _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.WetOnderdeelID).Value.ToString()));
                }
                else
                {
                    _currentWizard.AddPage(WizardPageType.General, int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.GodsWilOnderdeelID).Value.ToString()));
                }
                _currentWizard.AddPage(WizardPageType.Song);
            }
        }

        public bool CanGoToNext()
        {
            // ochtend dienst
            if (OchtendMiddagIndex == 0)
            {
                // && binds tighter than ||, so this reads SelectedNo || ((SelectedGodsWil ||
                // SelectedWet) && position 0 or 1). Example: SelectedNo false, SelectedWet true
                // and PlekVanWetIndex 2 fall through to return false.
                if (SelectedNo || (SelectedGodsWil || SelectedWet) && (PlekVanWetIndex == 0 || PlekVanWetIndex == 1))
                {
                    return true;
                }
            }
            // middagdienst
            if (OchtendMiddagIndex == 1)
            {
                if (GeloofsBeleidinisIndex == 0 || GeloofsBeleidinisIndex == 1)
                {
                    return true;
                }
            }
            return false;
        }

        public IWizardPageView GetPageView()
        {
            return new SelectLiturgieFormView();
        }

        public void InitializePage(IWizard currentWizard)
        {
            // Nothing is read from the wizard here; the stored reference is used later by
            // GoToNextPage and WizardPageToSlides.
            _currentWizard = currentWizard;
        }

        public void WizardPageToSlides()
        {
            // Adds the liturgy part with the theme, minister and text entered on this page as its
            // variables.
            _currentWizard.AddChurchSpecific(int.Parse(_currentWizard.GetSetting(AlbeviaWizardDefinition.LiturgieOnderdeelID).Value.ToString()),
                new Dictionary<string, string>() { { "Thema", Thema }, { "Voorganger", Voorganger }, { "Tekst", Tekst }});
        }

        public WizardPageType GetDefaultPageType()
        {
            // The Plugin type makes this page a boundary for the icon scans and keeps
            // SlidesAddedToPresentation from adding liturgy after it.
            return WizardPageType.Plugin;
        }

        public void UseIcon(Guid guid)
        {
            _icon = guid;
        }

        public bool IsSettingsPage()
        {
            return true;
        }

        public void AddVariable(string variableName, string value)
        {
            
        }
    }
}
