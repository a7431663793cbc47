/*
 * Defines the RenraLor presentation wizard. It registers the configurable settings, starts the
 * wizard with a liturgy-choice page and a compose page, and adjusts pages as their slides are
 * produced. The StringInfo settings hold numbers that pages parse with int.Parse to pick
 * church-specific parts, while the Icon settings hold GUID strings. Before a page's slides are
 * made, a song gets an icon from its tag or from the nearest General or Plugin page before and
 * after it, and a non-song page tagged TEKST gets a label variable. After slides are added, the
 * liturgy part can be repeated after songs and readings.
 */
using BeamerApp.Plugin.Core;
using BeamerApp.Plugin.Core.Wizard;
using System;
using System.Collections.Generic;
using static BeamerApp.Plugin.Core.WizardConstants;

namespace BeamerApp.RenraLor
{
    public class AlbeviaWizardDefinition : IWizardDefinition
    {
        /// <summary>
        /// Key of the Bool setting read in SlidesAddedToPresentation; its Value is cast straight to
        /// bool, so it must hold a boxed bool, which the constructor seeds with false.
        /// </summary>
        public static Guid LiturgieTussenOnderdelenInstelling = new Guid("{9431C7E8-A168-443D-B115-EFE16EBDCF50}");

        /// <summary>
        /// Key of the Icon setting given to songs whose nearest General or Plugin page is VOTUM
        /// before them or AMEN after them.
        /// </summary>
        public static Guid StaandZingenIcoonInstelling = new Guid("{97742FA0-061D-4364-97A4-4F41AD323615}");

        /// <summary>
        /// Key of the Icon setting for songs tagged GELOOFSBELIJDENIS; BeforeSlideToPresentation
        /// returns right after applying it, so the VOTUM and AMEN checks never replace it.
        /// </summary>
        public static Guid GeloofsbelijdenisZingenIcoonInstelling = new Guid("{9449A7F8-0FEB-4320-8F24-D9E3D8C3D9A9}");

        // kerkspecifieke id's
        public static Guid votumEnZegenGroetOnderdeelID = new Guid("A993A300-A98E-4E6B-9268-1AEED064ADEA");

        public static Guid WetOnderdeelID = new Guid("{BE222D15-D043-44FC-AC13-A21E05FEF149}");

        public static Guid GodsWilOnderdeelID = new Guid("{1BAB86F1-3811-4AB3-A367-A5A750763B0F}");

        public static Guid LiturgieOnderdeelID = new Guid("{EB9E2CC9-0502-43FF-B1DA-3222E15CF4CE}");

        public static Guid GebedOnderdeelID = new Guid("{2C2C52E1-C6A5-47F6-9F4E-A933DBECF5EA}");

        public static Guid DankGebedOnderdeelID = new Guid("{3A0A518A-2142-48E8-B61F-E608A86D2D65}");

        public static Guid SchuldbelijdenisOnderdeelID = new Guid("{75F4AD1F-4F84-4A4A-9F2F-B7D674A044FB}");

        public static Guid GeloofsbelijdenisID = new Guid("{70CC3827-27A4-4AEC-9B21-80AD20CDCB9F}");

        public static Guid GenadeverkondigingOnderdeelID = new Guid("{499E0CE6-84EC-4203-BC03-68ADA416AFF7}");

        public static Guid ZegenOnderdeelID = new Guid("{5357BB0D-1ADD-4437-90DA-E1222EDDA043}");

        /// <summary>
        /// Key of the Text setting whose value is passed as the LiturgieAanduiding variable to
        /// non-song pages tagged TEKST.
        /// </summary>
        public static Guid TekstOnderdeelTitel = new Guid("{5643843D-D2CF-4600-BFAB-75416340EC7A}");

        public static Guid FonteinmomentOnderdeelID = new Guid("{C01845E7-564A-4505-9DAF-8C641E09CA45}");

        /// <summary>
        /// Setting key that FonteinKidsPage reads when its FonteinSoort is 1.
        /// </summary>
        public static Guid Fonteinkids1256ID = new Guid("{E3E3736C-663F-49A9-848F-C19647E9C781}");

        /// <summary>
        /// Setting key that FonteinKidsPage reads when its FonteinSoort is 0.
        /// </summary>
        public static Guid Fonteinkids1234ID = new Guid("{D2C2A74C-2BF9-42AA-ADB3-4083B46107EC}");

        /// <summary>
        /// Each StringInfo entry names a church-specific part that pages look up by ID and pass to
        /// int.Parse, so its value must be a whole number before that part is added.
        /// PreekOnderdeelID, CollecteOnderdeelID, AgendaOnderdeelID and the two service-time keys
        /// come from WizardConstants.
        /// </summary>
        public AlbeviaWizardDefinition()
        {
            Settings = new List<WizardSetting>();
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Votum en zegengroet onderdeel", ID = votumEnZegenGroetOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Liturgie onderdeel", ID = LiturgieOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Preek onderdeel", ID = PreekOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Gebed onderdeel", ID = GebedOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Wet onderdeel", ID = WetOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Gods wil onderdeel", ID = GodsWilOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Geloofsbelijdenis onderdeel", ID = GeloofsbelijdenisID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Fonteinkids onderdeel 1/2 en 5/6", ID = Fonteinkids1256ID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Fonteinkids 1/2 en 3/4", ID = Fonteinkids1234ID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Fonteinmoment onderdeel", ID = FonteinmomentOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Collecte onderdeel", ID = CollecteOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Agenda onderdeel", ID = AgendaOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Dankgebed onderdeel", ID = DankGebedOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Schuldbelijdenis", ID = SchuldbelijdenisOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Genadeverkondiging", ID = GenadeverkondigingOnderdeelID });
            Settings.Add(new WizardSetting(SettingType.StringInfo) { Name = "Zegen", ID = ZegenOnderdeelID });

            Settings.Add(new WizardSetting(SettingType.Bool) { Name = "Liturgie tussen alle onderdelen", ID = LiturgieTussenOnderdelenInstelling, Value = false });
            // Icon values are later turned into a Guid through ToString, so they must be GUID
            // strings by the time a song is processed.
            Settings.Add(new WizardSetting(SettingType.Icon) { Name = "Staand zingen icoon", ID = StaandZingenIcoonInstelling });
            Settings.Add(new WizardSetting(SettingType.Icon) { Name = "Geloofsbelijdenis zingen icoon", ID = GeloofsbelijdenisZingenIcoonInstelling });

            Settings.Add(new WizardSetting(SettingType.Text) { Name = "Standaard ochtenddienst tijdstip", ID = OchtendDienstTijdInstelling });
            Settings.Add(new WizardSetting(SettingType.Text) { Name = "Standaard middagdienst tijdstip", ID = MiddagDienstTijdInstelling });

            Settings.Add(new WizardSetting(SettingType.Text) { Name = "Tekst liturgieaanduiding", ID = TekstOnderdeelTitel });
        }

        public Guid ID { get { return new Guid("203F920B-71A0-4430-9289-83E56EC572D5"); } }

        public string Name { get { return "RenraLor style presentatie"; } }

        public string ShortName { get => "RenraLor"; }

        public string Description { get { return "Wizard om presentatie te genereren in de style van de RenraLor"; } }

        public List<WizardSetting> Settings { get;set;}

        /// <summary>
        /// SelectLiturgieFormPage.GoToNextPage later keeps these first two pages and appends the
        /// rest of the service after them.
        /// </summary>
        public void CreateStartingWizardPages(IWizard wizard)
        {
            wizard.AddPage(new SelectLiturgieFormPage());
            wizard.AddPage(new LiturgieSamenstellenPage());
        }

        /// <summary>
        /// Song pages get an icon and return early. Other pages only receive a variable, and only
        /// when they are tagged TEKST. Tag is compared with Equals, so it must not be null here.
        /// </summary>
        public void BeforeSlideToPresentation(IWizardPage page, IWizard wizard)
        {
            if (page.GetDefaultPageType() == WizardPageType.Song)
            {
                // maakt dit niet automatisch in de tekst
                if (page.Tag.Equals("GELOOFSBELIJDENIS"))
                {
                    page.UseIcon(new Guid(wizard.GetSetting(GeloofsbelijdenisZingenIcoonInstelling).Value.ToString()));
                    return;
                }

                // we zouden ook kunnen kijken of dit is toegevoegd....
                for (int i = wizard.WizardPages.IndexOf(page); i >= 0; i--)
                {
                    // The backward scan starts at the song itself, which is passed over as a Song,
                    // as are Reading pages. It stops at the first General or Plugin page, and only
                    // a VOTUM page there sets the standing icon. Example: for pages VOTUM, Song,
                    // Gebed, the scan from the Song reaches VOTUM next.
                    if (wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.General || wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.Plugin)
                    {
                        // times inefficient maar werkt wel
                        if (wizard.WizardPages[i].Tag.Equals("VOTUM"))
                        {
                            page.UseIcon(new Guid(wizard.GetSetting(StaandZingenIcoonInstelling).Value.ToString()));
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                
                
                
                // Mirror scan forward. The break sits outside the tag check, so only the nearest
                // following General or Plugin page decides. The song that AddEndOfDienst puts just
                // before the AMEN blessing gets the standing icon this way.
                for (int i = wizard.WizardPages.IndexOf(page); i < wizard.WizardPages.Count; i++)
                {
                    if (wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.General || wizard.WizardPages[i].GetDefaultPageType() == WizardPageType.Plugin)
                    {
                        // times inefficient maar werkt wel
                        if (wizard.WizardPages[i].Tag.Equals("AMEN"))
                        {
                            page.UseIcon(new Guid(wizard.GetSetting(StaandZingenIcoonInstelling).Value.ToString()));
                        }

                        break;
                    }
                }
                
                
                return;
            }
            else
            {
                if (page.Tag.Equals("TEKST"))
                {
                    // The morning and afternoon TEKST pages are Reading or General pages, so they
                    // reach this branch and receive the configured label text.
                    page.AddVariable("LiturgieAanduiding", wizard.GetSetting(TekstOnderdeelTitel).Value.ToString());
                }
            }
        }


        /// <summary>
        /// When the Bool setting is on, the liturgy part is added with no variables after each page
        /// that is neither General nor Plugin, such as songs and readings. The part number must
        /// parse as an int.
        /// </summary>
        public void SlidesAddedToPresentation(IWizardPage page, IWizard wizard)
        {
            if ((bool)wizard.GetSetting(LiturgieTussenOnderdelenInstelling).Value && !(page is SelectLiturgieFormPage))
            {
                if (page.GetDefaultPageType() != WizardPageType.General && page.GetDefaultPageType() != WizardPageType.Plugin)
                { 
                    wizard.AddChurchSpecific(int.Parse(wizard.GetSetting(LiturgieOnderdeelID).Value.ToString()), new Dictionary<string, string>());

                }
            }
        }
    }
}
