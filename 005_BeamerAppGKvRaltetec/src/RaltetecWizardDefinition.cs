/*
 * Defines a presentation wizard that registers its configurable settings under fixed GUIDs, opens
 * with two pages, and adjusts pages around the moment their slides go into the presentation. The
 * constructor fills Settings, and SelectLiturgieFormPage later reads these values by ID, parsing
 * most of them as integers. BeforeSlideToPresentation gives song pages an icon based on the
 * nearest tagged prayer or settings page before or after them. It also passes a text setting to
 * pages tagged TEKST. SlidesAddedToPresentation can insert one extra church-specific slide after
 * each qualifying page.
 */
using System;
using System.Collections.Generic;
using BeamerApp.Plugin.Core;
using BeamerApp.Plugin.Core.Wizard;

namespace BeamerApp.GKvRaltetec
{
  public class RaltetecWizardDefinition : IWizardDefinition
  {
    #region Public Statics

    /// <summary>
    /// These GUIDs are the keys that wizard.GetSetting uses, both here and in
    /// SelectLiturgieFormPage, so changing one breaks every lookup that relies on it.
    /// </summary>
    static public Guid votumEnZegenGroetOnderdeelID = new Guid("{48302FCB-87F4-4321-86E3-B007993FF15C}");
    static public Guid WetOnderdeelID = new Guid("{4AB8816B-5E99-4274-B763-7D0AD166E9D2}");
    static public Guid GodsWilOnderdeelID = new Guid("{B4108DFD-7834-450A-BBB3-A97EB426AE85}");
    static public Guid LiturgieOnderdeelID = new Guid("{0D6F1A0E-42D4-4285-82DD-AFB1768EC5C6}");
    static public Guid GebedOnderdeelID = new Guid("{3EB91387-E489-4ED6-BD6B-ADF12F1FFCEC}");
    static public Guid DankGebedOnderdeelID = new Guid("{D8962545-868E-4074-85F2-20A924CA41BF}");
    static public Guid GeloofsbelijdenisID = new Guid("{71389A94-601E-442C-A9B8-1F182C5A168C}");
    static public Guid ZegenOnderdeelID = new Guid("{6189E6DA-AC34-45B8-9427-4E35B198CBE5}");
    static public Guid LiturgieTussenOnderdelenInstelling = new Guid("{15DA4187-527E-4DB6-B463-DDE6095029AC}");
    static public Guid StaandZingenIcoonInstelling = new Guid("{4E8F7A70-740C-4E5B-86D1-DF06B0EE21D0}");
    static public Guid GeloofsbelijdenisZingenIcoonInstelling = new Guid("{B166A2A1-98C2-4F3D-B498-DA1606B7846F}");
    static public Guid TekstOnderdeelTitel = new Guid("{512ADE10-6D1E-4F30-A17F-5D5B2C0DC4FE}");
    static public Guid WelkomOnderdeelID = new Guid("{285B7FF1-3582-482E-89B3-82EA28835EEC}");
    static public Guid MededelingenOnderdeelID = new Guid("{4B4E9707-5F49-41DA-A807-D5423A121B86}");
    
    #endregion

    public RaltetecWizardDefinition()
    {
      // A setting's position in this list is its position among the wizard's settings; its ID, not
      // its position, is what the rest of the code uses to find it.
      Settings = new List<WizardSetting>();
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Votum en zegengroet onderdeel", ID = votumEnZegenGroetOnderdeelID });
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Liturgie onderdeel", ID = LiturgieOnderdeelID });
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Preek onderdeel", ID = WizardConstants.PreekOnderdeelID});
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Gebed onderdeel", ID = GebedOnderdeelID });
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Wet onderdeel", ID = WetOnderdeelID });
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Gods wil onderdeel", ID = GodsWilOnderdeelID });
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Geloofsbelijdenis onderdeel", ID = GeloofsbelijdenisID });
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Collecte onderdeel", ID = WizardConstants.CollecteOnderdeelID });
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Agenda onderdeel", ID = WizardConstants.AgendaOnderdeelID });
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Dankgebed onderdeel", ID = DankGebedOnderdeelID });
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Zegen", ID = ZegenOnderdeelID});
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Welkom onderdeel", ID = WelkomOnderdeelID});
      Settings.Add(new WizardSetting(SettingType.File) { Name = "Mededelingen onderdeel", ID = MededelingenOnderdeelID });
      // The explicit false default matters, because SlidesAddedToPresentation unboxes this Value
      // with a (bool) cast, and a null Value would throw there.
      Settings.Add(new WizardSetting(SettingType.Boolean) { Name = "Liturgie tussen alle onderdelen", ID = LiturgieTussenOnderdelenInstelling, Value = false});
      Settings.Add(new WizardSetting(SettingType.Icon) { Name = "Staand zingen icoon", ID = StaandZingenIcoonInstelling });
      Settings.Add(new WizardSetting(SettingType.Icon) { Name = "Geloofsbelijdenis zingen icoon", ID = GeloofsbelijdenisZingenIcoonInstelling });
      Settings.Add(new WizardSetting(SettingType.Datum) { Name = "Standaard ochtenddienst tijdstip", ID = WizardConstants.OchtendDienstTijdInstelling });
      Settings.Add(new WizardSetting(SettingType.Datum) { Name = "Standaard middagdienst tijdstip", ID = WizardConstants.MiddagDienstTijdInstelling });
      Settings.Add(new WizardSetting(SettingType.Datum) { Name = "Tekst liturgieaanduiding", ID = TekstOnderdeelTitel});
    }

    #region IWizardDefinition

    /// <summary>
    /// A new Guid is built on each read, but it always has the same value.
    /// </summary>
    public Guid ID => new Guid("203F920B-71A0-4430-9289-83E56EC572D5");

    public string Name => "GKv Raltetec style presentatie";
    public string ShortName => "GKv Raltetec";
    public string Description => "Wizard om presentatie te genereren in de style van de GKv Raltetec";

    public List<WizardSetting> Settings { get; set; }

    /// <summary>
    /// These two pages become indexes 0 and 1. SelectLiturgieFormPage.GoToNextPage keeps the first
    /// two pages and rebuilds everything after them, so these two must stay first.
    /// </summary>
    public void CreateStartingWizardPages(IWizard wizard)
    {
      wizard.AddPage(new SelectLiturgieFormPage());
      wizard.AddPage(new LiturgieSamenstellenPage());
    }

    public void BeforeSlideToPresentation(IWizardPage page, IWizard wizard)
    {
     
      if(page.GetDefaultPageType() == WizardPageType.Song)
      {
        if(page.Tag.Equals("GELOOFSBELIJDENIS"))
        {
          // The icon setting's Value is turned into a string and parsed as a Guid. A value that is
          // not a GUID string makes the Guid constructor throw.
          if(wizard.GetSetting(GeloofsbelijdenisZingenIcoonInstelling).Value != null)
            page.UseIcon(new Guid(wizard.GetSetting(GeloofsbelijdenisZingenIcoonInstelling).Value.ToString()));
        }
        else
        {
          // Walks backward from the song to the nearest Gebed or LiturgieInstellingen page and
          // looks only at that page, because of the break. For example, in BeginVanDienst the song
          // after the page tagged VOTUM finds VOTUM first and gets the standing-singing icon.
          for(int i = wizard.WizardPages.IndexOf(page); i >= 0; i--)
          {
            if(wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.Gebed ||
              wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.LiturgieInstellingen)
            {
              if(wizard.WizardPages[i].Tag.Equals("VOTUM") && wizard.GetSetting(StaandZingenIcoonInstelling).Value != null)
                page.UseIcon(new Guid(wizard.GetSetting(StaandZingenIcoonInstelling).Value.ToString()));
              break;
            }
          }

          // Walks forward to the nearest Gebed or LiturgieInstellingen page. In AddEndOfDienst the
          // song just before the Zegen page tagged AMEN reaches it and gets the same icon. If both
          // searches match, the same icon is set twice, which changes nothing.
          for(int i = wizard.WizardPages.IndexOf(page); i < wizard.WizardPages.Count; i++)
          {
            if(wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.Gebed ||
              wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.LiturgieInstellingen)
            {
              if(wizard.WizardPages[i].Tag.Equals("AMEN") && wizard.GetSetting(StaandZingenIcoonInstelling).Value != null)
                page.UseIcon(new Guid(wizard.GetSetting(StaandZingenIcoonInstelling).Value.ToString()));
              break;
            }
          }
        }
      }
      else if(page.Tag.Equals("TEKST"))
      {
        if(wizard.GetSetting(TekstOnderdeelTitel).Value != null)
          page.AddVariable("LiturgieAanduiding", wizard.GetSetting(TekstOnderdeelTitel).Value.ToString());
      }     
    }

    public void SlidesAddedToPresentation(IWizardPage page, IWizard wizard)
    {
      // When the boolean setting is on, every page except the form page and
      // Gebed/LiturgieInstellingen pages gets one church-specific slide after its own slides.
      if((bool)wizard.GetSetting(LiturgieTussenOnderdelenInstelling).Value && (!(page is SelectLiturgieFormPage)) &&
        page.GetDefaultPageType() != WizardPageType.Gebed && page.GetDefaultPageType() != WizardPageType.LiturgieInstellingen)
      {
        // The slide number comes from a setting whose ID is written inline here rather than among
        // the statics; int.Parse throws if its value is not numeric.
        wizard.AddChurchSpecific(int.Parse(wizard.GetSetting(new Guid("{EB9E2CC9-0502-43FF-B1DA-3222E15CF4CE}")).Value.ToString()), new Dictionary<string, string>());
      }
    }

    #endregion
  }
}
