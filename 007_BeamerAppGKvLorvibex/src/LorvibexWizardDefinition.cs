/*
 * Builds the wizard that turns a service order into a presentation. The constructor registers
 * every configurable setting. CreateStartingWizardPages seeds the page list with the settings page
 * and the composition page. Most settings hold the numeric IDs of church-specific elements, which
 * pages read back with int.Parse when they add pages. As slides are made,
 * BeforeSlideToPresentation looks at neighbouring liturgy pages to pick icons and passes a heading
 * text to TEKST pages, and SlidesAddedToPresentation can insert an extra element after each
 * ordinary page.
 */
using BeamerApp.Plugin.Core;
using BeamerApp.Plugin.Core.Wizard;
using System.Collections.Generic;

namespace BeamerApp.GKvLorvibex;

public class LorvibexWizardDefinition : IWizardDefinition
{
    #region Instellingen
    /// <summary>
    /// Setting keys are fixed GUIDs, and every GetSetting lookup goes through these fields, so each
    /// key must match the one registered in the constructor.
    /// </summary>
    public static Guid LiturgieTussenOnderdelenInstelling = new Guid("{15DA4187-527E-4DB6-B463-DDE6095029AC}");
    public static Guid StaandZingenIcoonInstelling = new Guid("{4E8F7A70-740C-4E5B-86D1-DF06B0EE21D0}");
    public static Guid GeloofsbelijdenisZingenIcoonInstelling = new Guid("{B166A2A1-98C2-4F3D-B498-DA1606B7846F}");
    #endregion

    #region LiturgieOnderdelen
    /// <summary>
    /// Keys whose values are element IDs; callers parse Value.ToString() with int.Parse, so a
    /// non-numeric value throws FormatException at the moment the page or element is added.
    /// </summary>
    public static Guid votumEnZegenGroetOnderdeelID = new Guid("{48302FCB-87F4-4321-86E3-B007993FF15C}");
    public static Guid WetOnderdeelID = new Guid("{4AB8816B-5E99-4274-B763-7D0AD166E9D2}");
    public static Guid GodsWilOnderdeelID = new Guid("{B4108DFD-7834-450A-BBB3-A97EB426AE85}");
    public static Guid LiturgieOnderdeelID = new Guid("{0D6F1A0E-42D4-4285-82DD-AFB1768EC5C6}");
    public static Guid GebedOnderdeelID = new Guid("{3EB91387-E489-4ED6-BD6B-ADF12F1FFCEC}");
    public static Guid DankGebedOnderdeelID = new Guid("{D8962545-868E-4074-85F2-20A924CA41BF}");
    public static Guid GeloofsbelijdenisID = new Guid("{71389A94-601E-442C-A9B8-1F182C5A168C}");
    public static Guid ZegenOnderdeelID = new Guid("{6189E6DA-AC34-45B8-9427-4E35B198CBE5}");
    /// <summary>
    /// Despite its place in this region, this key holds plain text that BeforeSlideToPresentation
    /// copies into TEKST pages as LiturgieAanduiding.
    /// </summary>
    public static Guid TekstOnderdeelTitel = new Guid("{512ADE10-6D1E-4F30-A17F-5D5B2C0DC4FE}");
    public static Guid ParelsOnderdeelID = new Guid("{806D00DE-B1F4-4544-9B00-2AEB7E0CF4BD}");
    public static Guid WelkomOnderdeelID = new Guid("{285B7FF1-3582-482E-89B3-82EA28835EEC}");
    #endregion

    public LorvibexWizardDefinition()
    {
        // Entries created without a SettingType argument are the element-ID settings; three of
        // them reuse keys from WizardConstants instead of fields of this class.
        Settings = new();
        Settings.Add(new()
        {
            Name = "Votum en zegengroet onderdeel",
            ID = votumEnZegenGroetOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Liturgie onderdeel",
            ID = LiturgieOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Preek onderdeel",
            ID = WizardConstants.PreekOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Gebed onderdeel",
            ID = GebedOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Wet onderdeel",
            ID = WetOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Gods wil onderdeel",
            ID = GodsWilOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Geloofsbelijdenis onderdeel",
            ID = GeloofsbelijdenisID
        });

        Settings.Add(new()
        {
            Name = "Collecte onderdeel",
            ID = WizardConstants.CollecteOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Agenda onderdeel",
            ID = WizardConstants.AgendaOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Dankgebed onderdeel",
            ID = DankGebedOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Zegen",
            ID = ZegenOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Parels onderdeel",
            ID = ParelsOnderdeelID
        });

        Settings.Add(new()
        {
            Name = "Welkom onderdeel",
            ID = WelkomOnderdeelID
        });

        // Only this setting gets a default Value; SlidesAddedToPresentation casts Value straight
        // to bool, so it must stay a boolean.
        Settings.Add(new(SettingType.BOOL)
        {
            Name = "Liturgie tussen alle onderdelen",
            ID = LiturgieTussenOnderdelenInstelling,
            Value = false,
        });

        // The Value of these image settings is turned into a Guid with new Guid(Value.ToString())
        // in BeforeSlideToPresentation, so a value that isn't a GUID string throws FormatException
        // there.
        Settings.Add(new(SettingType.IMAGE)
        {
            Name = "Staand zingen icoon",
            ID = StaandZingenIcoonInstelling
        });

        Settings.Add(new(SettingType.IMAGE)
        {
            Name = "Geloofsbelijdenis zingen icoon",
            ID = GeloofsbelijdenisZingenIcoonInstelling
        });

        // These time settings come from WizardConstants and are not read anywhere in this class.
        Settings.Add(new(SettingType.TEXT)
        {
            Name = "Standaard ochtenddienst tijdstip",
            ID = WizardConstants.OchtendDienstTijdInstelling
        });

        Settings.Add(new(SettingType.TEXT)
        {
            Name = "Standaard middagdienst tijdstip",
            ID = WizardConstants.MiddagDienstTijdInstelling
        });

        Settings.Add(new(SettingType.TEXT)
        {
            Name = "Tekst liturgieaanduiding",
            ID = TekstOnderdeelTitel
        });
    }

    public Guid ID => new Guid("203F920B-71A0-4430-9289-83E56EC572D5");

    public string Name => "GKv Lorvibex style presentatie";

    public string ShortName => "GKv Lorvibex";

    public string Description => "Wizard om presentatie te genereren in de style van de GKv Albevia";

    public List<WizardSetting> Settings { get; set; }

    /// <summary>
    /// Runs for each page before its slides are made and may set that page's icon or add a variable
    /// to it.
    /// </summary>
    public void BeforeSlideToPresentation(IWizardPage page, IWizard wizard)
    {
        if (page.GetDefaultPageType() == WizardPageType.KerkElementMetIcoon)
        {
            // Icon pages tagged GELOOFSBELIJDENIS are added only by the afternoon order; they get
            // the confession icon and skip the neighbour checks.
            if (page.Tag.Equals("GELOOFSBELIJDENIS"))
            {
                page.UseIcon(new(wizard.GetSetting(GeloofsbelijdenisZingenIcoonInstelling).Value.ToString()));
            }
            else
            {
                // Walks back from this page to the nearest liturgy page and applies the standing
                // icon only if that page is tagged VOTUM. BeginVanDienst adds the VOTUM element
                // followed by an icon page, so that icon page finds VOTUM one step back. Starting
                // at the page itself does no harm, because an icon page never matches the two
                // liturgy types.
                for (int i = wizard.WizardPages.IndexOf(page); i >= 0; i--)
                {
                    if (wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.LiturgieElementMetTekst || wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.LiturgieSamenstellen)
                    {
                        if (!wizard.WizardPages[i].Tag.Equals("VOTUM"))
                        {
                            break;
                        }

                        page.UseIcon(new(wizard.GetSetting(StaandZingenIcoonInstelling).Value.ToString()));
                        break;
                    }
                }

                // The same search runs forwards for an AMEN tag. In AddEndOfDienst the icon page
                // after the collecte sits directly before the zegen element tagged AMEN, so it
                // also gets the standing icon. Either search stops at the first liturgy page it
                // finds, whatever its tag.
                for (int i = wizard.WizardPages.IndexOf(page); i < wizard.WizardPages.Count; i++)
                {
                    if (wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.LiturgieElementMetTekst || wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.LiturgieSamenstellen)
                    {
                        if (!wizard.WizardPages[i].Tag.Equals("AMEN"))
                        {
                            break;
                        }

                        page.UseIcon(new(wizard.GetSetting(StaandZingenIcoonInstelling).Value.ToString()));
                        break;
                    }
                }
            }
        }
        else if (page.Tag.Equals("TEKST"))
        {
            // Because of the else, only pages that are not KerkElementMetIcoon and are tagged
            // TEKST receive the text of the TekstOnderdeelTitel setting.
            page.AddVariable("LiturgieAanduiding", wizard.GetSetting(TekstOnderdeelTitel).Value.ToString());
        }
    }

    public void SlidesAddedToPresentation(IWizardPage page, IWizard wizard)
    {
        // When this setting is true, each page other than the settings page and the two liturgy
        // page types is followed by one extra church-specific element.
        if (((bool)wizard.GetSetting(LiturgieTussenOnderdelenInstelling).Value)   // Check if the setting loops between all the parts is enabled
            && page is not SelectLiturgieFormPage                                 // Only if the page is not the liturgie form page   
            && page.GetDefaultPageType() != WizardPageType.LiturgieElementMetTekst // Only if the page is not a liturgie element with text
            && page.GetDefaultPageType() != WizardPageType.LiturgieSamenstellen)  // Only if the page is not a liturgie composition page
        {
            // The element ID comes from the setting under this fixed key and is parsed as an int,
            // like the other element-ID settings.
            wizard.AddChurchSpecific(int.Parse(wizard.GetSetting(new Guid("{EB9E2CC9-0502-43FF-B1DA-3222E15CF4CE}")).Value.ToString()), new());
        }   
    }

    /// <summary>
    /// The order matters: SelectLiturgieFormPage.GoToNextPage keeps the first two entries of
    /// WizardPages and removes the rest.
    /// </summary>
    public void CreateStartingWizardPages(IWizard wizard)
    {
        wizard.AddPage(new SelectLiturgieFormPage());
        wizard.AddPage(new LiturgieSamenstellenPage());
    }
}
