/*
 * Runs the maintenance window for song books (LiedBundel) and their songs (Lied). The user picks a
 * book, and Liederen then shows the songs of that book from LiederenSource that match SearchTerm.
 * The add and edit commands open a modal editor and patch the local collections with its Result.
 * The delete commands confirm with the user, call the matching API client, and then remove the
 * item locally. LiedBundels and LiederenSource are the objects taken at construction from the main
 * view model and LiederenViewModel, and they are changed in place. The VersClient created here
 * serves verse loading for edits and is released by Dispose.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.API.Models;
using BeamerApp.Plugin.Core;
using BeamerApp.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http.Json;
using System.Windows;

namespace BeamerApp.ViewModels
{
    internal class SongsDataMaintenanceViewModel : BeamerAppViewModel, IDisposable
    {
        private IView _currentView;
        private MainViewModel _mainViewModel;
        /// <summary>
        /// Only EditLied uses this client, to load verses. It is prepared once with the current
        /// license in the constructor.
        /// </summary>
        private VersClient _client;
        private string _searchTerm;
        /// <summary>
        /// Unfiltered list of songs across all books; Liederen derives its filtered view from it on
        /// every read.
        /// </summary>
        private List<Lied> _liederenSource;
        private Lied _selectedLied;
        private RelayCommand _editLiedCommand;
        private RelayCommand _addLiedCommand;
        private RelayCommand _deleteLiedCommand;
        private LiedBundel _selectedLiedBundel;
        private ObservableCollection<LiedBundel> _liedBundels;
        private RelayCommand _editLiedBundelCommand;
        private RelayCommand _addLiedBundelCommand;
        private RelayCommand _deleteLiedBundelCommand;
        private RelayCommand _closeCommand;

        public SongsDataMaintenanceViewModel(IView view, MainViewModel mainViewModel)
        {
            // Commands are built before the fields are set. The predicates read _mainViewModel and
            // the selections only when they are evaluated, not when they are created.
            InitializeCommands();

            _currentView = view;
            _mainViewModel = mainViewModel;

            _client = new VersClient();
            // Configures the client's HttpClient with the current license before any call is made
            // through it.
            _client.HttpClient.GetHttpClientReady(mainViewModel.CurrentLicense);

            LiedBundels = _mainViewModel.LiederenViewModel.LiedBundels;
            // Starting with an empty string rather than null keeps the Replace call in Liederen
            // from throwing on the first read.
            SearchTerm = string.Empty;
            LiederenSource = LiederenViewModel.LiederenSource;
        }

        public string SearchTerm
        {
            get
            {
                return _searchTerm;
            }

            // Liederen is computed from SearchTerm, so a change must also announce Liederen for
            // the bound list to refilter.
            set
            {
                _searchTerm = value;
                OnPropertyChanged("SearchTerm");
                OnPropertyChanged("Liederen");
            }
        }

        /// <summary>
        /// Rebuilt on every read, so callers get a fresh collection each time and edits to it are
        /// not kept. With no book selected it is always empty.
        /// </summary>
        public ObservableCollection<Lied> Liederen
        {
            get
            {
                if (SelectedLiedBundel == null)
                {
                    return new ObservableCollection<Lied>();
                }

                // Spaces are stripped and case is ignored. For example, the search "ps 23" becomes
                // "PS23" and matches a song numbered "23" in a book whose Afkorting is "PS".
                // Either Aanduiding or Afkorting plus Nummer may match. Each matching song must
                // have a non-null LiedBundel.
                var cleanSearchTerm = SearchTerm.Replace(" ", "").ToUpperInvariant();
                // Nummer is a string, so the ordering is textual: "10" sorts before "9".
                return new ObservableCollection<Lied>(
                    LiederenSource.Where(b => b.LiedBundelID == SelectedLiedBundel.ID)
                    .Where(b => (b.LiedBundel.Aanduiding + b.Nummer).ToUpperInvariant().Contains(cleanSearchTerm)
                        || (b.LiedBundel.Afkorting + b.Nummer).ToUpperInvariant().Contains(cleanSearchTerm))
                    .OrderBy(b => b.Nummer));
            }
        }

        public List<Lied> LiederenSource
        {
            get
            {
                return _liederenSource;
            }

            set
            {
                _liederenSource = value;
                OnPropertyChanged("LiederenSource");
            }
        }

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
            }
        }

        /// <summary>
        /// Runs only when a song is selected (see EditLiedCommand). Its verses are fetched before
        /// the editor opens, so the editor works on the full song.
        /// </summary>
        private void EditLied(object value)
        {
            var view = new SongEditingView();
            SelectedLied.Verzen = _client.GetVerzen(SelectedLied.ID);

            var vm = new SongEditingViewModel(SelectedLied, view, _mainViewModel);
            view.DataContext = vm;
            // ShowDialog blocks until the editor closes, so vm.Result is final on the next line. A
            // null Result means nothing was saved.
            view.ShowDialog();

            if (vm.Result != null)
            {
                // Replaces the old entry by ID. No match removes nothing, and more than one match
                // makes SingleOrDefault throw.
                LiederenSource.Remove(LiederenSource.Where(b => b.ID == vm.Result.ID).SingleOrDefault());
                LiederenSource.Add(vm.Result);
                // The returned song is linked back to the selected book, because the Liederen
                // filter dereferences LiedBundel.
                vm.Result.LiedBundel = SelectedLiedBundel;

                // Setting the search to the song's number refilters Liederen so the saved song is
                // in view before it is selected.
                SearchTerm = vm.Result.Nummer;
                SelectedLied = vm.Result;
            }
        }

        public RelayCommand EditLiedCommand
        {
            get
            {
                return _editLiedCommand;
            }

            set
            {
                _editLiedCommand = value;
                OnPropertyChanged("EditLiedCommand");
            }
        }

        /// <summary>
        /// Only reachable with a book selected (see AddLiedCommand). The new song is prefilled with
        /// that book and an empty verse list.
        /// </summary>
        private void AddLied(object value)
        {
            var view = new SongEditingView();
            var vm = new SongEditingViewModel(new Lied()
            {
                Verzen = new List<Vers>(),
                LiedBundelID = SelectedLiedBundel.ID,
                LiedBundel = SelectedLiedBundel
            }, view, _mainViewModel);
            view.DataContext = vm;
            view.ShowDialog();

            // A null Result means the dialog was closed without saving, and nothing is added.
            if (vm.Result != null)
            {
                LiederenSource.Add(vm.Result);
                vm.Result.LiedBundel = SelectedLiedBundel;
                SearchTerm = vm.Result.Nummer;
                SelectedLied = vm.Result;
            }
        }

        public RelayCommand AddLiedCommand
        {
            get
            {
                return _addLiedCommand;
            }

            set
            {
                _addLiedCommand = value;
                OnPropertyChanged("AddLiedCommand");
            }
        }

        /// <summary>
        /// Deletes on the server first. If that throws, the local list and selection are left as
        /// they were and the error is shown and logged.
        /// </summary>
        private void DeleteLied(object value)
        {
            var result = MessageBox.Show(BeamerAppUtils.GetResourceString("DELETE_LIED"),
                BeamerAppUtils.GetResourceString("DELETE_LIED_CAPTION"), MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                try
                {
                    // A separate client is created and configured for this single call, rather
                    // than using _client.
                    var client = new LiederenClient();
                    client.HttpClient.GetHttpClientReady(_mainViewModel.CurrentLicense);

                    client.DeleteLied(SelectedLied.ID);
                    LiederenSource.Remove(SelectedLied);
                    // LiederenSource is a plain List and SearchTerm is unchanged, so Liederen has
                    // to be announced by hand to drop the deleted song.
                    OnPropertyChanged("Liederen");
                    SelectedLied = null;
                }
                catch (Exception e)
                {
                    MessageBox.Show(BeamerAppUtils.GetResourceString("ERROR_DELETING"),
                        BeamerAppUtils.GetResourceString("ERROR_SAVING_CAPTION"));

                    e.LogException("LIED_VERWIJDEREN");
                }
            }
        }

        public RelayCommand DeleteLiedCommand
        {
            get
            {
                return _deleteLiedCommand;
            }

            set
            {
                _deleteLiedCommand = value;
                OnPropertyChanged("DeleteLiedCommand");
            }
        }

        public LiedBundel SelectedLiedBundel
        {
            get
            {
                return _selectedLiedBundel;
            }

            // Changing the book refilters Liederen, which is empty when the value is null.
            set
            {
                _selectedLiedBundel = value;
                OnPropertyChanged("SelectedLiedBundel");
                OnPropertyChanged("Liederen");
            }
        }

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

        /// <summary>
        /// Runs only with a book selected. Removing and re-adding by ID replaces the entry in the
        /// bound collection, which places it at the end, and then selects it, which refreshes
        /// Liederen.
        /// </summary>
        private void EditLiedBundel(object value)
        {
            var view = new LiedBundelView();

            var vm = new LiedBundelViewModel(SelectedLiedBundel, view, _mainViewModel);
            view.DataContext = vm;
            view.ShowDialog();

            if (vm.Result != null)
            {
                LiedBundels.Remove(LiedBundels.Where(b => b.ID == vm.Result.ID).SingleOrDefault());
                LiedBundels.Add(vm.Result);
                SelectedLiedBundel = vm.Result;
            }
        }

        public RelayCommand EditLiedBundelCommand
        {
            get
            {
                return _editLiedBundelCommand;
            }

            set
            {
                _editLiedBundelCommand = value;
                OnPropertyChanged("EditLiedBundelCommand");
            }
        }

        /// <summary>
        /// Opens the editor on a blank LiedBundel. A non-null Result is appended and selected,
        /// which shows its (initially filtered) songs.
        /// </summary>
        private void AddLiedBundel(object value)
        {
            var view = new LiedBundelView();
            var vm = new LiedBundelViewModel(new LiedBundel(), view, _mainViewModel);
            view.DataContext = vm;
            view.ShowDialog();

            if (vm.Result != null)
            {
                LiedBundels.Add(vm.Result);

                SelectedLiedBundel = vm.Result;
            }
        }

        public RelayCommand AddLiedBundelCommand
        {
            get
            {
                return _addLiedBundelCommand;
            }

            set
            {
                _addLiedBundelCommand = value;
                OnPropertyChanged("AddLiedBundelCommand");
            }
        }

        /// <summary>
        /// Same pattern as DeleteLied: confirm, delete on the server, then remove locally only if
        /// the call did not throw.
        /// </summary>
        private void DeleteLiedBundel(object value)
        {
            var result = MessageBox.Show(BeamerAppUtils.GetResourceString("DELETE_LIEDBUNDEL"),
                BeamerAppUtils.GetResourceString("DELETE_LIEDBUNDEL_CAPTION"), MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                try
                {
                    var client = new LiedBundelsClient();
                    client.HttpClient.GetHttpClientReady(_mainViewModel.CurrentLicense);

                    client.DeleteLiedBundel(SelectedLiedBundel.ID);

                    LiedBundels.Remove(SelectedLiedBundel);
                }
                catch (Exception e)
                {
                    MessageBox.Show(BeamerAppUtils.GetResourceString("ERROR_DELETING"),
                        BeamerAppUtils.GetResourceString("ERROR_SAVING_CAPTION"));

                    e.LogException("LIEDBUNDEL_VERWIJDEREN");
                }
            }
        }

        public RelayCommand DeleteLiedBundelCommand
        {
            get
            {
                return _deleteLiedBundelCommand;
            }

            set
            {
                _deleteLiedBundelCommand = value;
                OnPropertyChanged("DeleteLiedBundelCommand");
            }
        }

        /// <summary>
        /// Predicates keep the commands disabled without a selection. Deleting a book additionally
        /// requires IsAdmin, while deleting a song needs only a selected song.
        /// </summary>
        private void InitializeCommands()
        {
            CloseCommand = new RelayCommand(new Action<object>(Close));
            EditLiedBundelCommand = new RelayCommand(new Action<object>(EditLiedBundel), obj =>
            {
                return SelectedLiedBundel != null;
            });
            DeleteLiedBundelCommand = new RelayCommand(new Action<object>(DeleteLiedBundel), obj =>
            {

                return _mainViewModel.IsAdmin && SelectedLiedBundel != null;
            });
            AddLiedBundelCommand = new RelayCommand(new Action<object>(AddLiedBundel));
            EditLiedCommand = new RelayCommand(new Action<object>(EditLied), obj =>
            {

                return SelectedLied != null;
            });
            DeleteLiedCommand = new RelayCommand(new Action<object>(DeleteLied), obj =>
            {

                return SelectedLied != null;
            });
            AddLiedCommand = new RelayCommand(new Action<object>(AddLied), obj =>
            {
                return SelectedLiedBundel != null;
            });
        }

        private void Close(object value)
        {
            _currentView.Close();
        }

        /// <summary>
        /// Releases the shared VersClient. The per-call clients in the delete methods are not
        /// tracked here.
        /// </summary>
        public void Dispose()
        {
            _client.Dispose();
        }

        public RelayCommand CloseCommand
        {
            get
            {
                return _closeCommand;
            }

            set
            {
                _closeCommand = value;
                OnPropertyChanged("CloseCommand");
            }
        }
    }
}
