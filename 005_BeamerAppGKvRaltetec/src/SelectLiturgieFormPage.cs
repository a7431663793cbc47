/*
 * Provides the first wizard page, where the user chooses the kind of service and its options.
 * Moving on rebuilds every wizard page after the first two into the matching order of service.
 * InitializePage must run before GoToNextPage or WizardPageToSlides, because both use the stored
 * wizard. Most inserted pages are Gebed slides whose numbers come from file settings parsed with
 * int.Parse. The tags VOTUM, AMEN, TEKST and GELOOFSBELIJDENIS are what
 * RaltetecWizardDefinition.BeforeSlideToPresentation looks for when it chooses icons and
 * variables.
 */
using BeamerApp.Core;
using BeamerApp.Plugin.Core;
using BeamerApp.Plugin.Core.Wizard;
using System;
using System.Collections.Generic;

namespace BeamerApp.GKvRaltetec
{
  class SelectLiturgieFormPage : ViewModel, IWizardPage
  {
    /// <summary>
    /// Null until InitializePage assigns it.
    /// </summary>
    IWizard _currentWizard;
    Guid _icon;

    public string Tag { get; set; } = "";


    public SelectLiturgieFormPage()
    {
      // With these defaults the service is a morning service with neither option chosen, so
      // CanGoToNext returns false until SelectedWet or SelectedGodsWil is set.
      this.OchtendMiddagIndex = 0;
      this.SelectedWet = false;
      this.SelectedGodsWil = false;
      this.PlekVanWetIndex = 0;
      this.IsDefaultPage = false;
    }

    public bool IsDefaultPage { get; set; }

    public string Name => "Liturgie instellingen";

    public int OchtendMiddagIndex { get; set; }
    public int PlekVanWetIndex { get; set; }
    public bool SelectedWet { get; set; }
    public bool SelectedGodsWil { get; set; }
    public bool WetVoorPreek { get; set; }
    public int GeloofsBeleidinisIndex { get; set; }
    public bool AndereTekst { get; set; }
    public string Voorganger { get; set; }

    public Dictionary<string, string> AddedVariables { get; set; }

    public void GoToNextPage()
    {
      // Removing everything from index 2 onward means that returning to this page and advancing
      // again replaces the generated pages instead of appending a second copy.
      while(_currentWizard.WizardPages.Count > 2)
      {
        _currentWizard.WizardPages.RemoveAt(2);
      }

      // Index 0 means a morning service; any other value builds the afternoon sequence.
      if(this.OchtendMiddagIndex == 0)
      {
        _currentWizard.AddTempVariable("IsMiddagDienst", false.ToString());
        BeginVanDienst();

        // A PlekVanWetIndex of 0 puts the law section before the opening prayer, and 1 puts it
        // after the song that follows the sermon; other values add no law section.
        if(this.PlekVanWetIndex == 0)
        {
          AddWetGedeelte();
        }

        _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.GebedOnderdeelID).Value.ToString()));

        _currentWizard.AddPage(WizardPageType.Song);
        _currentWizard.AddPage(WizardPageType.Text);
        _currentWizard.AddPage(WizardPageType.Song);
        // The tag TEKST is placed either on a Text page or, when AndereTekst is set, on a Gebed
        // page. Either way it receives the LiturgieAanduiding variable in
        // BeforeSlideToPresentation.
        if(!AndereTekst)
        {
          _currentWizard.AddPage(WizardPageType.Text, -1, "TEKST");
        }
        else
        {
          _currentWizard.AddPage(WizardPageType.Gebed, -1, "TEKST");
        }

        _currentWizard.AddPage(new PreekPage(false));

        _currentWizard.AddPage(WizardPageType.Song);

        if(PlekVanWetIndex == 1)
        {
          this.AddWetGedeelte();
        }

        _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.DankGebedOnderdeelID).Value.ToString()));

        this.AddEndOfDienst();
      }
      else
      {
        _currentWizard.AddTempVariable("IsMiddagDienst", true.ToString());
        BeginVanDienst();

        _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.GebedOnderdeelID).Value.ToString()));

        _currentWizard.AddPage(WizardPageType.Text);
        _currentWizard.AddPage(WizardPageType.Song);

        if(!AndereTekst)
        {
          _currentWizard.AddPage(WizardPageType.Text, -1, "TEKST");
        }
        else
        {
          _currentWizard.AddPage(WizardPageType.Gebed, -1, "TEKST");
        }

        _currentWizard.AddPage(new PreekPage(false));
        _currentWizard.AddPage(WizardPageType.Song);

        // A value of 0 adds only the creed song. Any other value first inserts the creed Gebed
        // page taken from its setting. In both cases the song is tagged so that it gets the creed
        // singing icon.
        if(GeloofsBeleidinisIndex == 0)
        {
         _currentWizard.AddPage(WizardPageType.Song, -1, "GELOOFSBELIJDENIS");
        }
        else
        {
         _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.GeloofsbelijdenisID).Value.ToString()));
         _currentWizard.AddPage(WizardPageType.Song, -1, "GELOOFSBELIJDENIS");
        }

        _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.GebedOnderdeelID).Value.ToString()));
        this.AddEndOfDienst();
      }
    }

    /// <summary>
    /// The song straight after the page tagged VOTUM relies on this order: its backward search
    /// reaches VOTUM first.
    /// </summary>
    private void BeginVanDienst()
    {
      _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.WelkomOnderdeelID).Value.ToString()));
      _currentWizard.AddPage(WizardPageType.Song);
      _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.MededelingenOnderdeelID).Value.ToString()));
     
      _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.votumEnZegenGroetOnderdeelID).Value.ToString()), "VOTUM");
      _currentWizard.AddPage(WizardPageType.Song);
    }

    /// <summary>
    /// The song placed directly before the Zegen page tagged AMEN is the one whose forward search
    /// finds AMEN.
    /// </summary>
    private void AddEndOfDienst()
    {
      _currentWizard.AddPage(new CollectePage(false));
      _currentWizard.AddPage(WizardPageType.Song);
      _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.ZegenOnderdeelID).Value.ToString()), "AMEN");

      _currentWizard.AddPage(new AgendaPage());
    }

    private void AddWetGedeelte()
    {
      // SelectedWet chooses the law page, and anything else chooses the God's will page, whatever
      // SelectedGodsWil holds.
      if(this.SelectedWet)
      {
        _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.WetOnderdeelID).Value.ToString()));
      }
      else
      {
        _currentWizard.AddPage(WizardPageType.Gebed, int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.GodsWilOnderdeelID).Value.ToString()));
      }

      _currentWizard.AddPage(WizardPageType.Song);
    }

    /// <summary>
    /// A morning service needs law or God's will chosen and a placement of 0 or 1. An afternoon
    /// service (index 1) needs a creed choice of 0 or 1. Any other index never allows moving on.
    /// </summary>
    public bool CanGoToNext()
    {
      if(OchtendMiddagIndex == 0)
      {
        if(this.SelectedGodsWil || this.SelectedWet)
        {
          if(this.PlekVanWetIndex == 0 || this.PlekVanWetIndex == 1)
          {
            return true;
          }
        }
      }

      if(OchtendMiddagIndex == 1)
      {
        if(this.GeloofsBeleidinisIndex == 0 || this.GeloofsBeleidinisIndex == 1)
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

    /// <summary>
    /// Adds the welcome slide with the Voorganger value as a variable, and then the liturgy slide;
    /// both slide numbers are parsed from their settings.
    /// </summary>
    public void WizardPageToSlides()
    {
      _currentWizard.AddChurchSpecific(int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.WelkomOnderdeelID).Value.ToString()), new Dictionary<string, string>{{"Voorganger", Voorganger } });
      _currentWizard.AddChurchSpecific(int.Parse(_currentWizard.GetSetting(RaltetecWizardDefinition.LiturgieOnderdeelID).Value.ToString()), new Dictionary<string, string>());
    }

    public WizardPageType GetDefaultPageType()
    {
      return WizardPageType.LiturgieInstellingen;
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
