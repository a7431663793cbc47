/*
 * Lets the user pick a Bible, one of its books and a chapter and verse range, then hands that
 * range to the wizard to be turned into slides. The Bible and book lists come in through the
 * constructor, and FilteredBijbelboeken narrows the books to the selected Bible and a search text.
 * Three API clients are created on first use and set up with MainViewModel.CurrentLicense, so
 * MainViewModel must be assigned before InitializePage or any verse maximum is read. The chapter
 * setters raise notifications for the verse maximums, whose getters fetch the chapter's verse
 * count and pull the chosen verse back into range.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.API.Models;
using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.Views.Wizard;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BeamerApp.ViewModels
{
    class SelectBibleWizardPage : WizardPage, IDisposable
    {
        public MainViewModel MainViewModel { get; set; }
        /// <summary>
        /// Each client stays null until its getter first needs it, and Dispose only releases the
        /// ones that were created.
        /// </summary>
        private BijbelBoekenClient _client;
        private BijbelVerzenClient _bijbelVerzenClient;
        private BijbelHoofdstukkenClient _hfstClient;

        /// <summary>
        /// MainViewModel is not set here, so the caller must assign it before the page is used.
        /// </summary>
        public SelectBibleWizardPage(ObservableCollection<Bijbel> bijbelsSource, List<BijbelBoek> bijbelBoekenSource, int id = -1)
        {
			this.Bijbels = bijbelsSource;
			this.BijbelBoekenSource = bijbelBoekenSource;
			
            
            // The empty search text matches every book name, and it keeps ToUpperInvariant in
            // FilteredBijbelboeken from running on null.
            SearchString = string.Empty;
            StartVers = 1;
            EndVers = 1;
            StartChapter = 1;
            EndChapter = 1;
            IsDefaultPage = true;
        }

        #region Base implementations
        public override string Name
        {
            get
            {
                // A Tag of "TEKST" selects the alternative title; the setter ignores any value it
                // is given.
                if (Tag.Equals("TEKST"))
                {
                    return BeamerAppUtils.GetResourceString("SELECT_BIBLE_WIZARD_PAGE_TEKST");
                }
                return BeamerAppUtils.GetResourceString("SELECT_BIBLE_WIZARD_PAGE");
            }
            set
            {

            }
        }

        public override bool CanGoToNext()
        {
            // Example: chapter 3 verse 5 to chapter 3 verse 2 is rejected, while chapter 3 verse 5
            // to chapter 4 verse 2 passes because the verse order is only checked within one
            // chapter. Reading MaximumVersEnd here fetches from the server and may lower EndVers.
            return StartChapter <= EndChapter && EndChapter <= MaximumChapter && !(EndChapter == StartChapter && StartVers > EndVers) && StartVers <= MaximumVersEnd && EndVers <= MaximumVersEnd;
        }

        public override IWizardPageView GetPageView()
        {
            return new SelectBiblePart();
        }

        private BijbelBoekenClient GetClient()
        {
            // The client is built once and prepared with the current license, so later calls reuse
            // the same HTTP setup.
            if (_client == null)
            {
                _client = new BijbelBoekenClient();
                BeamerAppUtils.GetHttpClientReady(_client.HttpClient, MainViewModel.CurrentLicense);
            }
            return _client;
        }

        private BijbelVerzenClient GetBijbelVerzenClient()
        {
            if (_bijbelVerzenClient == null)
            {
                _bijbelVerzenClient = new BijbelVerzenClient();
                BeamerAppUtils.GetHttpClientReady(_bijbelVerzenClient.HttpClient, MainViewModel.CurrentLicense);
            }
            return _bijbelVerzenClient;
        }

        private BijbelHoofdstukkenClient GetChapterClient()
        {
            if (_hfstClient == null)
            {
                _hfstClient = new BijbelHoofdstukkenClient();
                BeamerAppUtils.GetHttpClientReady(_hfstClient.HttpClient, MainViewModel.CurrentLicense);
            }
            return _hfstClient;
        }

		public override void InitializePage(IWizard currentWizard)
		{
			base.InitializePage(currentWizard);
			// SingleOrDefault gives null when no Bible has the remembered ID and throws if more
			// than one does; going through the setter also refreshes the book list.
			this.SelectedBijbel = Bijbels.SingleOrDefault(b => b.ID == MainViewModel.Presentation.LatestSelectedBible);
        }

        public IEnumerable<BijbelBoek> FilteredBijbelboeken
        {
            get
            {
                // With no source or no Bible the result is null, not an empty sequence.
                if (_bijbelBoekenSource == null || SelectedBijbel == null)
                {
                    return null;
                }
                // The query is lazy and runs again on each enumeration; the search is a
                // case-insensitive substring, so "gen" matches "Genesis".
                return _bijbelBoekenSource
                    .Where(b => b.BijbelID == SelectedBijbel.ID && b.Naam.ToUpperInvariant().Contains(SearchString.ToUpperInvariant()));
            }
        }

        private Bijbel _selectedBijbel;
        public Bijbel SelectedBijbel
        {
            get
            {
                return _selectedBijbel;
            }
            set
            {
                _selectedBijbel = value;
                OnPropertyChanged(nameof(SelectedBijbel));
                // The choice is written back to the presentation only when it differs, so the same
                // Bible is preselected the next time InitializePage runs.
                if (_selectedBijbel != null && _selectedBijbel.ID != MainViewModel.Presentation.LatestSelectedBible)
                {
                    MainViewModel.Presentation.LatestSelectedBible = _selectedBijbel.ID;
                }
                OnPropertyChanged(nameof(FilteredBijbelboeken));
            }
        }

        private BijbelBoek _selectedBijbelBoek;
        public BijbelBoek SelectedBijbelBoek
        {
            get
            {
                return _selectedBijbelBoek;
            }
            set
            {
                _selectedBijbelBoek = value;
                OnPropertyChanged(nameof(SelectedBijbelBoek));

                // With no book the limit falls back to 1. Example: for a book with 5 chapters, an
                // EndChapter of 12 becomes 5. The chapters are clamped before MaximumChapter is
                // set, so the verse maximums it notifies are worked out for chapters that exist.
                var aantal = SelectedBijbelBoek != null ? SelectedBijbelBoek.AantalHoofdStukken : 1;
                if (EndChapter > aantal)
                {
                    EndChapter = aantal;
                }
                if (StartChapter > aantal)
                {
                    StartChapter = aantal;
                }
                MaximumChapter = aantal;
            }
        }

        private List<BijbelBoek> _bijbelBoekenSource;
        public List<BijbelBoek> BijbelBoekenSource
        {
            get
            {
                return _bijbelBoekenSource;
            }
            set
            {
                _bijbelBoekenSource = value;
                OnPropertyChanged(nameof(BijbelBoekenSource));
                OnPropertyChanged(nameof(FilteredBijbelboeken));
            }
        }

        private ObservableCollection<Bijbel> _bijbels;
        public ObservableCollection<Bijbel> Bijbels
        {
            get
            {
                return _bijbels;
            }
            set
            {
                _bijbels = value;
                OnPropertyChanged(nameof(Bijbels));
            }
        }

        private string _searchString;
        public string SearchString
        {
            get
            {
                return _searchString;
            }
            set
            {
                _searchString = value;
                OnPropertyChanged(nameof(SearchString));
                OnPropertyChanged(nameof(FilteredBijbelboeken));
            }
        }

        private int _startChapter;
        public int StartChapter
        {
            get
            {
                return _startChapter;
            }
            set
            {
                _startChapter = value;
                OnPropertyChanged(nameof(StartChapter));
                // The view re-reads MaximumVersStart for the new chapter, and that read clamps
                // StartVers.
                OnPropertyChanged(nameof(MaximumVersStart));
            }
        }

        private int _endChapter;
        public int EndChapter
        {
            get
            {
                return _endChapter;
            }
            set
            {
                _endChapter = value;
                OnPropertyChanged(nameof(EndChapter));
                // Re-reading MaximumVersEnd for the new end chapter clamps EndVers in the same
                // way.
                OnPropertyChanged(nameof(MaximumVersEnd));
            }
        }

        private int _startVers;
        public int StartVers
        {
            get
            {
                return _startVers;
            }
            set
            {
                _startVers = value;
                OnPropertyChanged(nameof(StartVers));
            }
        }

        private int _endVers;
        public int EndVers
        {
            get
            {
                return _endVers;
            }
            set
            {
                _endVers = value;
                OnPropertyChanged(nameof(EndVers));
            }
        }

        private int _maximumChapter;
        public int MaximumChapter
        {
            get
            {
                return _maximumChapter;
            }
            set
            {
                _maximumChapter = value;
                OnPropertyChanged(nameof(MaximumVersStart));
                OnPropertyChanged(nameof(MaximumVersEnd));
                OnPropertyChanged(nameof(MaximumChapter));
            }
        }

        public int MaximumVersStart
        {
            get
            {
                // Each read calls the server and also changes StartVers. Example: if the chapter
                // has 20 verses and StartVers is 25, StartVers becomes 20 and 20 is returned.
                var res = SelectedBijbelBoek != null ? GetChapterClient().GetBijbelHoofdstuk(SelectedBijbelBoek.ID, StartChapter).AantalVerzen : 1;
                if (StartVers > res)
                {
                    StartVers = res; ;
                }
                return res;
            }
        }

        public int MaximumVersEnd
        {
            get
            {
                // Like MaximumVersStart, but for EndChapter and EndVers.
                var res = SelectedBijbelBoek != null ? GetChapterClient().GetBijbelHoofdstuk(SelectedBijbelBoek.ID, EndChapter).AantalVerzen : 1;
                if (EndVers > res)
                {
                    EndVers = res; ;
                }
                return res;
            }
        }

        

        public override void WizardPageToSlides()
        {
            // SelectedBijbelBoek must be set by now, since its ID is read directly.
            _currentWizard.AddBijbelTekst(SelectedBijbelBoek.ID, StartChapter, StartVers, EndChapter, EndVers, AddedVariables);
        }

        public override WizardPageType GetDefaultPageType()
        {
            return WizardPageType.BIBLE_TEXT;
        }
        #endregion


        public void Dispose()
        {
            // The null-conditional calls skip the clients that were never created.
            _client?.Dispose();
            _hfstClient?.Dispose();
            _bijbelVerzenClient?.Dispose();
        }
    }
}
