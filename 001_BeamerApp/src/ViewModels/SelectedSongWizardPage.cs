/*
 * Wizard page for choosing one Lied from LiederenViewModel.LiederenSource by free-text search,
 * then ticking which of its verses go into the presentation. Changing SearchTerm re-raises
 * Liederen so the filtered list is recomputed, and choosing a Lied sets SelectedLied, which
 * rebuilds VersSelectionSource. CanGoToNext requires a selection. WizardPageToSlides hands the
 * wizard's AddSong the Lied ID, the checked verse numbers, UseNotenbalk and, when GetUsedIcon
 * returns one, the icon.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.API.Models;
using BeamerApp.Entities;
using BeamerApp.Plugin.Core;
using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.Views.Wizard;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BeamerApp.ViewModels
{
    sealed class SelectedSongWizardPage : WizardPage
    {
        string _searchTerm = string.Empty;
        private List<VersSelector> _versSelectionSource;

        /// <summary>
        /// Constructor used when Wizard.GetPage builds a fresh page; defaultNotenbalk comes from
        /// the presentation's UseNotenbalk setting.
        /// </summary>
        public SelectedSongWizardPage(bool defaultNotenbalk)
        {
            this.Name = BeamerAppUtils.GetResourceString("SELECT_SONG_WIZARD_PAGE");
            this.SearchTerm = string.Empty;
            this.IsDefaultPage = true;
            this.UseNotenbalk = defaultNotenbalk;
        }

        public string SearchTerm
        {
            get
            {
                return _searchTerm;
            }
            set
            {
                _searchTerm = value;
                OnPropertyChanged("SearchTerm");
                // Liederen has no backing field and is computed on each read, so raising its
                // change here is what makes the bound list re-filter after the term changes.
                OnPropertyChanged("Liederen");
            }
        }

        public ObservableCollection<Lied> Liederen
        {
            get
            {
                // Spaces are removed and both sides are upper-cased, so the term is matched
                // against ZoekTitel or Afkorting run together with Nummer. Example: "ps 23"
                // becomes "PS23", which is contained in "PS23" for a Lied with Afkorting "Ps" and
                // Nummer "23". An empty term matches every Lied, because Contains("") is true.
                string cleanSearchTerm = SearchTerm.Replace(" ", "").ToUpperInvariant();

                List<Lied> liederen = LiederenViewModel.LiederenSource.Where(b => (b.LiedBundel.ZoekTitel + b.Nummer).ToUpperInvariant().Contains(cleanSearchTerm)).ToList();
                liederen.AddRange(LiederenViewModel.LiederenSource.Where(b => (b.LiedBundel.Afkorting + b.Nummer).ToUpperInvariant().Contains(cleanSearchTerm)));

                // Second pass for terms with a space. The first word is matched against the
                // bundel's Afkorting, ZoekTitel or Naam and the rest against Nummer, each as a
                // case-insensitive substring. Example: "Psalm 23" gives "Psalm" and "23".
                string[] terms = SearchTerm.Split(' ');
                if (terms.Length > 1)
                {
                    string liedbundel = terms[0];
                    string nummer = string.Join(" ", terms.Skip(1)).ToUpperInvariant();

                    // Skipped when either part is blank. Example: "Psalm " splits into "Psalm" and
                    // "", so only the first pass applies.
                    if (!string.IsNullOrWhiteSpace(liedbundel) && !string.IsNullOrWhiteSpace(nummer))
                    {
                        liederen.AddRange(LiederenViewModel.LiederenSource.Where(b => b.Nummer.ToUpperInvariant().Contains(nummer) && b.LiedBundel.Afkorting.ToUpperInvariant().Contains(liedbundel.ToUpperInvariant())));
                        liederen.AddRange(LiederenViewModel.LiederenSource.Where(b => b.Nummer.ToUpperInvariant().Contains(nummer) && b.LiedBundel.ZoekTitel.ToUpperInvariant().Contains(liedbundel.ToUpperInvariant())));
                        liederen.AddRange(LiederenViewModel.LiederenSource.Where(b => b.Nummer.ToUpperInvariant().Contains(nummer) && b.LiedBundel.Naam.ToUpperInvariant().Contains(liedbundel.ToUpperInvariant())));
                    }
                }

                // The same Lied can be added by several passes, and Distinct (using Lied's
                // equality) removes the repeats before ordering by LiedBundelID. Each read returns
                // a new collection.
                return new ObservableCollection<Lied>(liederen.Distinct().OrderBy(b => b.LiedBundelID));
            }

        }

        public List<VersSelector> VersSelectionSource
        {
            get
            {
                return _versSelectionSource;
            }
            set
            {
                _versSelectionSource = value;
                OnPropertyChanged("VersSelectionSource");
            }
        }

        private ObservableCollection<LiedBundel> _liedBundels;
        public ObservableCollection<LiedBundel> LiedBundels
        {
            get
            {
                return _liedBundels;
            }
            set
            {
                _liedBundels = value;
                OnPropertyChanged("LiedBundels");
            }
        }

        private Lied _selectedLied;
        public Lied SelectedLied
        {
            get
            {
                return _selectedLied;
            }
            set
            {
                _selectedLied = value;
                OnPropertyChanged("SelectedLied");
                RecaculateVerzenSource();
            }
        }

        /// <summary>
        /// When the Lied's bundel has VersAanduiding set, builds one unchecked VersSelector for
        /// each verse from 1 to AantalVerzen; for example, AantalVerzen 3 gives selectors 1, 2 and
        /// 3. With no selection, or without VersAanduiding, the list is empty. Nothing can then be
        /// ticked, and Wizard.AddSong treats the resulting empty verse list as all verses.
        /// </summary>
        private void RecaculateVerzenSource()
        {
            if (SelectedLied != null)
            {
                if (SelectedLied.LiedBundel.VersAanduiding == true)
                {
                    List<VersSelector> source = new List<VersSelector>();
                    List<VersSelector> imageBase = new List<VersSelector>();

                    for (int i = 1; i <= SelectedLied.AantalVerzen; i++)
                    {
                        source.Add(new VersSelector() { VersNummer = i, Checked = false });

                        if (SelectedLied.VerzenWithImages.Contains(i))
                        {
                            imageBase.Add(new VersSelector() { VersNummer = i, Checked = false, Image = true });
                        }
                    }

                    this.VersSelectionSource = source;
                }
                else
                {
                    this.VersSelectionSource = new List<VersSelector>();
                }
            }
            else
            {
                this.VersSelectionSource = new List<VersSelector>();
            }

        }

        /// <summary>
        /// Constructor used by Wizard.AddPage to pre-add a page for a given Lied ID. A matching
        /// Lied is preselected, which also builds its verse list, and its Nummer becomes the page
        /// name; otherwise the resource title is used. UseNotenbalk keeps its default false here.
        /// </summary>
        public SelectedSongWizardPage(int id)
        {
            SelectedLied = LiederenViewModel.LiederenSource.Where(b => b.ID == id).SingleOrDefault();
            if (SelectedLied != null)
            {
                Name = SelectedLied.Nummer;
            }
            else
            {
                Name = BeamerAppUtils.GetResourceString("SELECT_SONG_WIZARD_PAGE");
            }
            this.IsDefaultPage = true;
        }

        private string _name;
        public override string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// WizardViewModel's NextCommand asks this through CanGoToNextPage, so Next stays disabled
        /// until a Lied is chosen.
        /// </summary>
        public override bool CanGoToNext()
        {
            return (SelectedLied != null);
        }

        public override IWizardPageView GetPageView()
        {
            return new SelectSongPart();
        }

        /// <summary>
        /// Called from Wizard.FillPresentation for each page. Only the numbers of checked selectors
        /// are sent. The overload without an icon passes Guid.Empty on to the same AddSong.
        /// </summary>
        public override void WizardPageToSlides()
        {
            if (GetUsedIcon() != Guid.Empty)
            {
                _currentWizard.AddSong(SelectedLied.ID, VersSelectionSource.Where(b => b.Checked == true).Select(b => b.VersNummer).ToList(), GetUsedIcon(), this.UseNotenbalk);
            } else
            {
                _currentWizard.AddSong(SelectedLied.ID, VersSelectionSource.Where(b => b.Checked == true).Select(b => b.VersNummer).ToList(), this.UseNotenbalk);
            }
            
        }

        private bool _useNotenbalk;
        public bool UseNotenbalk
        {
            get
            {
                return _useNotenbalk;
            }
            set
            {
                _useNotenbalk = value;
                OnPropertyChanged("UseNotenbalk");
            }
        }

        public override WizardPageType GetDefaultPageType()
        {
            return WizardPageType.Song;
        }
    }
}
