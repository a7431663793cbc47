/*
 * Runs one wizard instance described by an IWizardDefinition. The definition fills WizardPages at
 * construction, and FillPresentation later turns each page into slides. Pages call back AddSong,
 * AddBijbelTekst, AddChurchSpecific and AddPowerpointPresentation, which all write into
 * _creatingPresentation, so they act on the presentation set by FillPresentation. Two dictionaries
 * hold wizard-level values: temporary variables that pages share, and variables that
 * FillPresentation copies onto every slide at the end.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.API.Models;
using BeamerApp.Entities;
using BeamerApp.Plugin.Core;
using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace BeamerApp.ViewModels
{
    public class Wizard : BeamerAppViewModel, IWizard
    {
        private WizardViewModel _wizardViewmodel;
        private MainViewModel _mainViewmodel;
        private IWizardDefinition _wizardDefinition;

        public Wizard(IWizardDefinition wizardDefinition, MainViewModel mainViewmodel, WizardViewModel viewmodel)
        {
            this.Title = wizardDefinition.ShortName;
            _mainViewmodel = mainViewmodel;
            _wizardViewmodel = viewmodel;
            // WizardPages must exist before CreateStartingWizardPages runs, because the definition
            // adds its pages through this object.
            WizardPages = new ObservableCollection<IWizardPage>();
            wizardDefinition.CreateStartingWizardPages(this);
            _wizardDefinition = wizardDefinition;
        }

        public string Title
        {
            get;
            set;
        }

        private IWizardPage _currentPage;
        public IWizardPage CurrentPage
        {
            get
            {
                return _currentPage;
            }
            set
            {
                _currentPage = value;
                OnPropertyChanged("CurrentPage");
            }
        }

        private ObservableCollection<IWizardPage> _wizardPages;
        public ObservableCollection<IWizardPage> WizardPages
        {
            get
            {
                return _wizardPages;
            }
            set
            {
                _wizardPages = value;
                OnPropertyChanged("WizardPages");
            }
        }

        public void AddPage(WizardPageType page)
        {
            this.AddPage(page, -1);
        }

        public void AddPage(IWizardPage page)
        {
            this.WizardPages.Add(page);
        }

        /// <summary>
        /// Searches the main view model's current Presentation and returns null when no setting has
        /// that ID.
        /// </summary>
        public WizardSetting GetSetting(Guid id)
        {
            return _mainViewmodel.Presentation.WizardSettings.Where(b => b.ID == id).FirstOrDefault();
        }

        public void AddPage(WizardPageType page, int id)
        {
            this.AddPage(page, id, string.Empty);
        }
        /// <summary>
        /// Builds the page view model for the type with the given id and Tag, then appends it. The
        /// BibleVerse page also receives the MainViewModel. Types not listed are ignored without
        /// error.
        /// </summary>
        public void AddPage(WizardPageType page, int id, string TAG)
        {
            switch (page)
            {
                case WizardPageType.MiscellaneousPart:
                    this.AddPage(new SelectedPartWizardPage(_mainViewmodel.MiscellaneousPartsViewModel.PartsSource, id) { Tag = TAG });
                    break;
                case WizardPageType.BibleVerse:
                    this.AddPage(new SelectBibleWizardPage(_mainViewmodel.BijbelsViewModel.Bijbels, _mainViewmodel.BijbelsViewModel.BijbelBoekenSource, id) { MainViewModel = _mainViewmodel, Tag = TAG });
                    break;
                case WizardPageType.Song:
                    this.AddPage(new SelectedSongWizardPage(id) { Tag = TAG});
                    break;
                default:
                    break;
            }
        }

        Presentation _creatingPresentation;
        /// <summary>
        /// For each page the order is BeforeSlideToPresentation, then the page's
        /// WizardPageToSlides, then SlidesAddedToPresentation, but the last call happens only if
        /// the slide count grew. The count is taken before the first hook, so slides added by that
        /// hook count too. Example: 10 slides before and 13 after calls the hook; a page adding
        /// nothing skips it.
        /// </summary>
        internal void FillPresentation(Presentation presentation)
        {
            _creatingPresentation = presentation;
            foreach (IWizardPage page in WizardPages)
            {
                int count = _creatingPresentation.Slides.Count;
                _wizardDefinition.BeforeSlideToPresentation(page, this);
                page.WizardPageToSlides();
                if (count < _creatingPresentation.Slides.Count)
                {
                    _wizardDefinition.SlidesAddedToPresentation(page, this);
                }
                
            }

            // Runs after all pages, so the collected variables reach every slide, including those
            // added by the last page. A slide variable with the same name is overwritten.
            foreach (var variable in _variablesToAdd.Keys)
            {
                foreach (Slide slide in _creatingPresentation.Slides)
                {
                    if (slide.Variables.ContainsKey(variable))
                    {
                        slide.Variables[variable] = _variablesToAdd[variable];
                    } else
                    {
                        slide.Variables.Add(variable, _variablesToAdd[variable]);
                    }
                }
            }
        }

        public void GoToNextPage()
        {
            _wizardViewmodel.GoToNextPage(null);
        }

        /// <summary>
        /// Builds the Lied's Verzen and passes the Lied to LiederenViewModel.AddLied with the
        /// presentation being filled. An empty verzen list means every verse from 1 to
        /// AantalVerzen. A verse listed in VerzenWithImages is loaded as image placeholders only
        /// when useNotenBalk is set; otherwise its text is fetched with VersClient.
        /// </summary>
        public void AddSong(int liedId, List<int> verzen, Guid iconId, bool useNotenBalk)
        {
            VersClient versClient = new VersClient();
            // Both API clients get the current license applied through GetHttpClientReady before
            // any request.
            BeamerAppUtils.GetHttpClientReady(versClient.HttpClient, _mainViewmodel.CurrentLicense);

            VersImagesClient versImageClient = new VersImagesClient();
            BeamerAppUtils.GetHttpClientReady(versImageClient.HttpClient, _mainViewmodel.CurrentLicense);

            Lied lied =  BeamerApp.ViewModels.LiederenViewModel.LiederenSource.Where(b => b.ID == liedId).SingleOrDefault();

            // Example: with AantalVerzen 4, an empty verzen gives selectors 1 to 4, while verzen
            // [3, 1] gives selectors 3 and 1, which are sorted later.
            List<VersSelector> versSelectors = new List<VersSelector>();
            if (verzen.Count() == 0)
            {
                for (int  i = 1; i <= lied.AantalVerzen; i++)
                {
                    VersSelector vs = new VersSelector() { VersNummer = i, Checked = false };
                    vs.Image = lied.VerzenWithImages.Contains(i);
                    versSelectors.Add(vs);
                }
            } else
            {
                foreach(int v in verzen)
                {
                    VersSelector vs = new VersSelector() { VersNummer = v, Checked = false };
                    vs.Image = lied.VerzenWithImages.Contains(v);
                    versSelectors.Add(vs);
                }
            }

            // Replaces any Verzen already set on this Lied, so each call starts from an empty
            // list.
            lied.Verzen = new List<Vers>();
            foreach (VersSelector selector in versSelectors)
            {
                if (selector.Image == true && useNotenBalk)
                {
                    Vers imageVers = new Vers()
                    {
                        Images = new List<VersImage>(),
                        Nummer = selector.VersNummer
                    };

                    // One VersImage per image counted by the server, with Order running from 0 to
                    // count-1; only the order is set here. Example: a count of 3 gives Orders 0, 1
                    // and 2.
                    int imageCount = versImageClient.GetVersImagesCount(lied.ID, selector.VersNummer);
                    for (int i = 0; i < imageCount; i++)
                    {
                        imageVers.Images.Add(new VersImage() { Order = i });
                    }
                    lied.Verzen.Add(imageVers);
                }
                else
                {
                    lied.Verzen.Add(versClient.GetVersFromLied(lied.ID, selector.VersNummer));
                }
            }

            // Sorting by Nummer puts the verses in ascending order whatever order verzen had.
            lied.Verzen = lied.Verzen.OrderBy(b => b.Nummer).ToList();

            _mainViewmodel.LiederenViewModel.AddLied(lied, _creatingPresentation, iconId);
        }

        public void AddSong(int liedId, List<int> verzenZonderNotenbalk, bool useNotenBalk)
        {
            AddSong(liedId, verzenZonderNotenbalk, Guid.Empty, useNotenBalk);
        }

        /// <summary>
        /// Forwards to BijbelsViewModel together with _creatingPresentation, which only holds a
        /// presentation once FillPresentation has run.
        /// </summary>
        public void AddBijbelTekst(int iD, int startChapter, int startVers, int endChapter, int endVers, Dictionary<string, string> variables)
        {
            _mainViewmodel.BijbelsViewModel.AddBijbelTekstToPresentationWizard(iD, startChapter, startVers, endChapter, endVers, this._creatingPresentation, variables);
        }

        public void AddChurchSpecific(int iD, Dictionary<string, string> variables)
        {
            _mainViewmodel.MiscellaneousPartsViewModel.AddChurchPartForWizard(iD, variables, _creatingPresentation);
        }

        public void AddPowerpointPresentation(string file, string fullPath)
        {
            this._mainViewmodel.MediaViewModel.AddPowerPoint(file, fullPath, this._creatingPresentation);
        }

        private Dictionary<string, string> _variables = new Dictionary<string, string>();
        /// <summary>
        /// A second call with the same name overwrites the first value. These values stay inside
        /// the wizard and are not copied to slides, unlike those from AddVariableToAllSlides.
        /// </summary>
        public void AddTempVariable(string variableName, string value)
        {
            if (_variables.ContainsKey(variableName))
            {
                _variables[variableName] = value;
            } else
            {
                _variables.Add(variableName, value);
            }
        }

        /// <summary>
        /// A missing name yields an empty string, not null.
        /// </summary>
        public string GetTempVariable(string variableName)
        {
            if (_variables.ContainsKey(variableName))
            {
                return _variables[variableName];
            } else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike AddPage, builds a page with nothing preselected and does not add it to
        /// WizardPages. The Song page takes the presentation's UseNotenbalk as its default. Unknown
        /// types return null.
        /// </summary>
        public IWizardPage GetPage(WizardPageType page)
        {
            switch (page)
            {
                case WizardPageType.MiscellaneousPart:
                    return new ViewModels.SelectedPartWizardPage(_mainViewmodel.MiscellaneousPartsViewModel.PartsSource);
                case WizardPageType.BibleVerse:
                    return new ViewModels.SelectBibleWizardPage(_mainViewmodel.BijbelsViewModel.Bijbels, _mainViewmodel.BijbelsViewModel.BijbelBoekenSource) { MainViewModel = _mainViewmodel };
                case WizardPageType.Song:
                    return new ViewModels.SelectedSongWizardPage(_mainViewmodel.Presentation.UseNotenbalk);
                default:
                    return null;
            }
        }

        private Dictionary<string, string> _variablesToAdd = new Dictionary<string, string>();
        /// <summary>
        /// The last value for a repeated name wins; values are only applied to slides at the end of
        /// FillPresentation.
        /// </summary>
        public void AddVariableToAllSlides(string variableName, string value)
        {
            if (!_variablesToAdd.ContainsKey(variableName))
            {
                _variablesToAdd.Add(variableName, value);
            }
            else
            {
                _variablesToAdd[variableName] = value;
            }
        }
    }
}
