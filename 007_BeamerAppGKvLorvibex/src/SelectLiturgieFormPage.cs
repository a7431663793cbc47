/*
 * Collects the choices for one service and turns them into the wizard's page sequence. The choices
 * are morning or afternoon, where the Wet part goes, the confession form, the sermon text kind,
 * the date and the Voorganger. InitializePage must run first, because every other method uses the
 * stored wizard. GoToNextPage trims the list back to the two starting pages and appends the
 * service order. The tags it sets (VOTUM, AMEN, TEKST, GELOOFSBELIJDENIS) are what
 * LorvibexWizardDefinition reads when it picks icons and variables. WizardPageToSlides adds this
 * page's own welcome and liturgy elements.
 */
using BeamerApp.Core;
using BeamerApp.Plugin.Core;
using BeamerApp.Plugin.Core.Wizard;
using System.Windows.Controls;

namespace BeamerApp.GKvLorvibex;

class SelectLiturgieFormPage : ViewModel, IWizardPage
{
    /// <summary>
    /// Assigned only in InitializePage; until then it is null, and the members that use it throw
    /// NullReferenceException.
    /// </summary>
    private IWizard _currentWizard;
    private Guid _icon;

    public bool IsDefaultPage { get; set; }
    public string Name => "Liturgie instellingen";


    public string Tag { get; set; } = "";

    public SelectLiturgieFormPage()
    {
        OchtendMiddagIndex = 0;
        SelectedWet = false;
        SelectedGodsWil = false;
        PlekVanWetIndex = 0;
        IsDefaultPage = false;
        DateOfService = DateTime.Now;
        Parels = true;



        // Rolls the date forward to the coming Sunday, or keeps today if it is already Sunday. A
        // Thursday gains three days, for example. The time of day from DateTime.Now is kept.
        while (DateOfService.DayOfWeek != DayOfWeek.Sunday)
        {
            DateOfService = DateOfService.AddDays(1);
        }
    }

    /// <summary>
    /// A value of 0 selects the morning order in GoToNextPage and any other value the afternoon
    /// order, while CanGoToNext accepts only 0 and 1.
    /// </summary>
    public int OchtendMiddagIndex { get; set; }
    /// <summary>
    /// 0 places AddWetGedeelte before the first prayer and 1 after the sermon; a morning service
    /// with any other value can't pass CanGoToNext.
    /// </summary>
    public int PlekVanWetIndex { get; set; }
    public bool SelectedWet { get; set; }
    public bool SelectedGodsWil { get; set; }
    public bool Parels { get; set; }
    public bool WetVoorPreek { get; set; }
    /// <summary>
    /// 0 adds only the GELOOFSBELIJDENIS icon page; any other value puts the GeloofsbelijdenisID
    /// element before that page.
    /// </summary>
    public int GeloofsBeleidinisIndex { get; set; }
    public bool AndereTekst { get; set; }
    public DateTime DateOfService { get; set; }
    /// <summary>
    /// The constructor doesn't set this, so it stays null until assigned and is then passed to the
    /// welcome element as is.
    /// </summary>
    public string Voorganger { get; set; }


    #region Interface Methode
    public void GoToNextPage()
    {
        // The format gives the day without a leading zero, the full month name of the current
        // culture and a four-digit year.
        _currentWizard.AddVariableToAllSlides("Datum", DateOfService.ToString("d MMMM yyyy"));
        // Removing everything after the two starting pages lets the user revisit this page: the
        // order is rebuilt instead of being appended a second time.
        while (_currentWizard.WizardPages.Count > 2)
        {
            _currentWizard.WizardPages.RemoveAt(2);
        }

        // Ochtenddienst
        if (OchtendMiddagIndex == 0)
        {
            // The flag is stored as the text of bool.ToString(), so "False" here and "True" in the
            // afternoon branch.
            _currentWizard.AddTempVariable("IsMiddagDienst", false.ToString());
            BeginVanDienst();

            if (PlekVanWetIndex == 0)
            {
                AddWetGedeelte();
            }
            _currentWizard.AddPage(WizardPageType.LiturgieElementMetTekst,
                 int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.GebedOnderdeelID).Value.ToString()));
            _currentWizard.AddPage(WizardPageType.KerkElementMetIcoon);

            // Parels starts as true, so the Parels element is included unless it is switched off.
            if (Parels)
            {
                _currentWizard.AddPage(WizardPageType.LiturgieElementMetTekst,
                int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.ParelsOnderdeelID).Value.ToString()));
            }
            _currentWizard.AddPage(WizardPageType.KerkElementMetTekst);
            _currentWizard.AddPage(WizardPageType.KerkElementMetIcoon);

            // AndereTekst decides only the page type of the TEKST page; either way it carries the
            // TEKST tag that gets LiturgieAanduiding.
            if (!AndereTekst)
            {
                _currentWizard.AddPage(WizardPageType.KerkElementMetTekst, -1, "TEKST");
            }
            else
            {
                _currentWizard.AddPage(WizardPageType.LiturgieElementMetTekst, -1, "TEKST");
            }

            _currentWizard.AddPage(new PreekPage(false));
            _currentWizard.AddPage(WizardPageType.KerkElementMetIcoon);

            if (PlekVanWetIndex == 1)
            {
                AddWetGedeelte();
            }
            _currentWizard.AddPage(WizardPageType.LiturgieElementMetTekst,
                int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.DankGebedOnderdeelID).Value.ToString()));
            AddEndOfDienst();
        }

        // Middagdienst
        else
        {
            _currentWizard.AddTempVariable("IsMiddagDienst", true.ToString());
            BeginVanDienst();

            _currentWizard.AddPage(WizardPageType.LiturgieElementMetTekst,
                int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.GebedOnderdeelID).Value.ToString()));
            _currentWizard.AddPage(WizardPageType.KerkElementMetTekst);
            _currentWizard.AddPage(WizardPageType.KerkElementMetIcoon);
            if (!AndereTekst)
            {
                _currentWizard.AddPage(WizardPageType.KerkElementMetTekst, -1, "TEKST");
            }
            else
            {
                _currentWizard.AddPage(WizardPageType.LiturgieElementMetTekst, -1, "TEKST");
            }

            _currentWizard.AddPage(new PreekPage(false));
            _currentWizard.AddPage(WizardPageType.KerkElementMetIcoon);

            if (GeloofsBeleidinisIndex == 0)
            {
                _currentWizard.AddPage(WizardPageType.KerkElementMetIcoon, -1, "GELOOFSBELIJDENIS");
            }
            else
            {
                _currentWizard.AddPage(WizardPageType.LiturgieElementMetTekst,
                     int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.GeloofsbelijdenisID).Value.ToString()));
                _currentWizard.AddPage(WizardPageType.KerkElementMetIcoon, -1, "GELOOFSBELIJDENIS");
            }

            // The afternoon order ends with a second GebedOnderdeelID element in place of the
            // morning's DankGebedOnderdeelID.
            _currentWizard.AddPage(WizardPageType.LiturgieElementMetTekst,
                int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.GebedOnderdeelID).Value.ToString()));

            AddEndOfDienst();
        }
    }

    private void BeginVanDienst()
    {
        // The VOTUM tag lets the icon page added next receive the standing icon in
        // BeforeSlideToPresentation.
        _currentWizard.AddPage(
                WizardPageType.LiturgieElementMetTekst,
                int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.votumEnZegenGroetOnderdeelID).Value.ToString())
                , "VOTUM"
                );
        _currentWizard.AddPage(WizardPageType.KerkElementMetIcoon);
    }

    private void AddEndOfDienst()
    {
        _currentWizard.AddPage(new CollectePage(true));
        _currentWizard.AddPage(WizardPageType.KerkElementMetIcoon);
        // The AMEN tag gives the icon page just before it the standing icon.
        _currentWizard.AddPage(WizardPageType.LiturgieElementMetTekst,
            int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.ZegenOnderdeelID).Value.ToString()),
                    "AMEN");

        _currentWizard.AddPage(new AgendaPage());
    }

    private void AddWetGedeelte()
    {
        // SelectedWet wins when both flags are set. With neither set, the GodsWil element is
        // added, but CanGoToNext blocks that case for a morning service.
        if (SelectedWet == true)
        {
            _currentWizard.AddPage(
                    WizardPageType.LiturgieElementMetTekst,
                    int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.WetOnderdeelID).Value.ToString())
                    );
        }
        else
        {
            _currentWizard.AddPage(
                WizardPageType.LiturgieElementMetTekst,
                int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.GodsWilOnderdeelID).Value.ToString())
                );
        }

        _currentWizard.AddPage(WizardPageType.KerkElementMetIcoon);
    }

    /// <summary>
    /// Returns false for any OchtendMiddagIndex other than 0 or 1, even though GoToNextPage would
    /// treat such a value as afternoon.
    /// </summary>
    public bool CanGoToNext()
    {
        if (OchtendMiddagIndex == 0)
        {
            if ((SelectedGodsWil || SelectedWet) && (PlekVanWetIndex == 0 || PlekVanWetIndex == 1))
            {
                return true;
            }
        }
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
        _currentWizard = currentWizard;
    }

    public void WizardPageToSlides()
    {
        // Each int.Parse reads an element-ID setting, so a missing or non-numeric value stops both
        // elements from being added.
        _currentWizard.AddChurchSpecific(int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.WelkomOnderdeelID).Value.ToString()),
            new() {
                    { "Voorganger", Voorganger }
                });

        _currentWizard.AddChurchSpecific(int.Parse(_currentWizard.GetSetting(LorvibexWizardDefinition.LiturgieOnderdeelID).Value.ToString()),
           new());
    }

    public WizardPageType GetDefaultPageType()
    {
        return WizardPageType.LiturgieSamenstellen;
    }

    public void UseIcon(Guid guid)
    {
        _icon = guid;
    }

    /// <summary>
    /// Returning true marks this page as a settings page.
    /// </summary>
    public bool IsSettingsPage()
    {
        return true;
    }

    /// <summary>
    /// Values passed here are dropped. BeforeSlideToPresentation calls AddVariable only on TEKST
    /// pages, and this page's Tag is empty.
    /// </summary>
    public void AddVariable(string variableName, string value)
    {
        
    }
    #endregion

    public Dictionary<string, string> AddedVariables { get; set; }
}
