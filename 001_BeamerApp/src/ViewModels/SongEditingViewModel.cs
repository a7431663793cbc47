using BeamerApp.Core;
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.API.Models;
using BeamerApp.Plugin.Core;
using System.Collections.ObjectModel;
using System.Windows;
using BeamerApp.Views.DataMaintenance.Songs;
using System.Collections.Generic;
using System;

namespace BeamerApp.ViewModels
{
    internal class SongEditingViewModel : ViewModel
    {

        private IView _currentView;
        private Lied _input;
        private MainViewModel _mainViewModel;
        private ObservableCollection<VersViewModel> _verzen;
        /// <summary>
        /// Holds wrappers removed by DeleteVers or dropped by Save for having blank text; Save
        /// deletes only those with an ID above zero on the server, and the rest are simply
        /// discarded.
        /// </summary>
        private List<VersViewModel> removedVerzen;

        private RelayCommand _saveCommand;
        private RelayCommand _closeCommand;
        private RelayCommand _deleteVersCommand;
        private RelayCommand _editVersImagesCommand;
        private RelayCommand _addVersCommand;

        private string _titel;
        private bool _showVerzenInverse;
        private string _copyRight;

        /// <summary>
        /// Set only by Save from the song the server returns; it stays null after Close or after a
        /// failed first save.
        /// </summary>
        public Lied Result { get; set; }
        /// <summary>
        /// Image editors whose dialog returned a true Result, keyed by verse wrapper; Save reads
        /// them to delete removed images, set HasImages and post or put the remaining images.
        /// </summary>
        private Dictionary<VersViewModel, VersImagesEditingViewModel> _imagesViewmodels = new Dictionary<VersViewModel, VersImagesEditingViewModel>();

        public SongEditingViewModel(Lied input, IView currentView, MainViewModel mainViewModel)
        {
            _input = input;
            // LiedBundel must be non-null here; the hide text is chosen when the song book's
            // VersAanduiding is set, the show text otherwise.
            if (_input.LiedBundel.VersAanduiding)
            {
                VersAanduidingDescription = BeamerAppUtils.GetResourceString("BEAMERAPP_SONGMATAINCE_HIDE_VERSES");
            }
            else
            {
                VersAanduidingDescription = BeamerAppUtils.GetResourceString("BEAMERAPP_SONGMATAINCE_SHOW_VERSES");
            }
            Titel = input.Nummer;
            ShowVerzenInverse = input.VerzenTonenOmgekeerdVoorDitLied;
            CopyRight = input.Copyright;
            _currentView = currentView;
            Verzen = new ObservableCollection<VersViewModel>();
            _mainViewModel = mainViewModel;
            // A null verse list leaves Verzen empty, so Save does nothing until a verse with text
            // is added.
            if (input.Verzen != null)
            {
                foreach (var vers in input.Verzen)
                {
                    Verzen.Add(new VersViewModel(vers));
                }
            }

            removedVerzen = new List<VersViewModel>();

            InitializeCommands();
        }

        private void InitializeCommands()
        {
            SaveCommand = new RelayCommand(Save);
            CloseCommand = new RelayCommand(Close);
            AddVersCommand = new RelayCommand(AddVers);
            DeleteVersCommand = new RelayCommand(DeleteVers);
            EditVersImagesCommand = new RelayCommand(EditVersImages);
        }

        private void EditVersImages(object obj)
        {
            VersImagesEditingView view = new VersImagesEditingView();
            VersImagesEditingViewModel vm;

            // obj is expected to be a VersViewModel; a cached editor is reused and rebound to the
            // new dialog with ChangeView, so images accepted earlier are still shown.
            if (_imagesViewmodels.ContainsKey((obj as VersViewModel)))
            {
                vm = _imagesViewmodels[(obj as VersViewModel)];
                vm.ChangeView(view);
            }
            else
            {
                vm = new VersImagesEditingViewModel((obj as VersViewModel).Vers, view, _mainViewModel);
            }
            view.DataContext = vm;
            view.ShowDialog();
            // Only accepted editors are stored, and the view is detached once the dialog has
            // closed.
            if (vm.Result)
            {
                _imagesViewmodels[(obj as VersViewModel)] = vm;
                vm.ChangeView(null);
            }
        }

        private void AddVers(object obj)
        {
            // The new verse takes the song's current ID, which is zero or less for an unsaved
            // song; Save overwrites LiedID with Result.ID before posting the verse.
            Verzen.Add(new VersViewModel(new Vers() { LiedID = _input.ID } ));
        }

        private void DeleteVers(object obj)
        {
            // The wrapper is recorded so Save can delete it on the server if it already has an ID.
            Verzen.Remove((VersViewModel)obj);
            removedVerzen.Add((VersViewModel)obj);
        }

        private void Save(object value)
        {
            // Verses with blank text are pruned before validation, and i-- offsets the shift
            // caused by RemoveAt; for texts "a", "", "b", index 1 is removed, i drops to 0, then
            // becomes 1 and checks "b".
            for (int i = 0; i < Verzen.Count; i++)
            {
                if(string.IsNullOrWhiteSpace(Verzen[i].Tekst))
                {
                    removedVerzen.Add(Verzen[i]);
                    Verzen.RemoveAt(i);
                    i--;
                }
            }
            // Without a title, or without any verse left after pruning, nothing is saved and the
            // dialog stays open, though the pruning above has already taken effect.
            if (!string.IsNullOrWhiteSpace(Titel) && Verzen.Count > 0)
            {
                _input.Nummer = Titel;
                _input.Copyright = CopyRight;
                _input.VerzenTonenOmgekeerdVoorDitLied = ShowVerzenInverse;

                LiederenClient liederenClient = new LiederenClient();
                VersClient versClient = new VersClient();
                VersImagesClient imagesClient = new VersImagesClient();
                BeamerAppUtils.GetHttpClientReady(liederenClient.HttpClient, _mainViewModel.CurrentLicense);
                BeamerAppUtils.GetHttpClientReady(versClient.HttpClient, _mainViewModel.CurrentLicense);
                BeamerAppUtils.GetHttpClientReady(imagesClient.HttpClient, _mainViewModel.CurrentLicense);
                // Rebuilt from scratch as 1-based verse positions joined by ";"; if verses 1 and 3
                // have images, the loop produces "1;3;", which is trimmed below to "1;3".
                _input.VerzenWithImagesAsString = string.Empty;

                for (int i = 0; i < Verzen.Count; i++)
                {
                    // For verses opened in the image editor, the editor decides HasImages, and its
                    // removed images that have an ID are deleted right away; other verses keep
                    // their existing HasImages flag.
                    if(_imagesViewmodels.ContainsKey(Verzen[i]))
                    {
                        foreach (var img in _imagesViewmodels[Verzen[i]].removedVerzen)
                        {
                            if(img.Vers.ID > 0)
                            {
                                imagesClient.DeleteVersImage(img.Vers.ID);
                            }
                        }
                        if(_imagesViewmodels[Verzen[i]].Verzen.Count > 0)
                        {
                            Verzen[i].Vers.HasImages = true;
                            _input.VerzenWithImagesAsString += (i + 1).ToString() + ";";
                        }
                        else
                        {
                            Verzen[i].Vers.HasImages = false;
                        }
                    }else if(Verzen[i].Vers.HasImages)
                    {
                        _input.VerzenWithImagesAsString += (i + 1).ToString() + ";";
                    }
                }

                if(_input.VerzenWithImagesAsString.EndsWith(";"))
                {
                    _input.VerzenWithImagesAsString = _input.VerzenWithImagesAsString.Remove(_input.VerzenWithImagesAsString.Length - 1);
                }

                // The count reflects the list after pruning. Verzen is cleared so the song is sent
                // without verses, which are saved one by one further down.
                _input.AantalVerzen = Verzen.Count;
                _input.Verzen = null;

                // Verse deletions run before the song is saved, so they happen even when the song
                // call fails.
                foreach (var vers in removedVerzen)
                {
                    if(vers.Vers.ID > 0)
                    versClient.DeleteVers(vers.Vers.ID);
                }

                // An ID of zero or less marks a new song, which is posted; otherwise it is put. On
                // an exception a message is shown and logged, and Result keeps its earlier value.
                if (_input.ID <= 0)
                {
                    try
                    {
                        Result = liederenClient.PostLied(_input);
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(BeamerAppUtils.GetResourceString("ERROR_SAVING"), BeamerAppUtils.GetResourceString("ERROR_SAVING_CAPTION"));
                        BeamerAppUtils.LogException(ex, "LIED_TOEVOEGEN", "BEAMERAPP", ErrorType.Error);
                    }
                }
                else
                {
                    try
                    {
                        Result = liederenClient.PutLied(_input.ID, _input);
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(BeamerAppUtils.GetResourceString("ERROR_SAVING"), BeamerAppUtils.GetResourceString("ERROR_SAVING_CAPTION"));
                        BeamerAppUtils.LogException(ex, "LIED_WIJZIGEN", "BEAMERAPP", ErrorType.Error);
                    }
                }
                // Verses are saved only once the song call has produced a result, and they use
                // Result.ID so that verses of a newly posted song point to it.
                if (Result != null)
                {
                    for (int i = 0; i < Verzen.Count; i++)
                    {
                        Verzen[i].Vers.LiedID = Result.ID;
                        // Numbers are 1-based list positions, so additions and deletions renumber
                        // the verses, and the edited text is copied from the wrapper into the
                        // model before sending.
                        Verzen[i].Vers.Nummer = i + 1;
                        Verzen[i].Vers.Tekst = Verzen[i].Tekst;
                        Vers res;
                        // res supplies the verse ID for this verse's images, which is needed when
                        // the verse was just posted.
                        if (Verzen[i].Vers.ID > 0)
                        {
                            res = versClient.PutVers(Verzen[i].Vers.ID, Verzen[i].Vers);
                        }
                        else
                        {
                            res = versClient.PostVers(Verzen[i].Vers);
                        }
                        if(_imagesViewmodels.ContainsKey(Verzen[i]))
                        {
                            foreach (var img in _imagesViewmodels[Verzen[i]].Verzen)
                            {
                                img.Vers.VersID = res.ID;
                                img.Vers.Image = img.Image;
                                // Order is the image's 0-based position in the editor's list.
                                img.Vers.Order = _imagesViewmodels[Verzen[i]].Verzen.IndexOf(img);
                                if (img.Vers.ID > 0)
                                {
                                    imagesClient.PutVersImageAsync(img.Vers.ID, img.Vers);
                                }
                                else
                                {
                                    imagesClient.PostVersImageAsync(img.Vers);
                                }
                            }
                        }
                    }

                    // The view closes only after the song, verses and images have been sent; if
                    // the song call failed, it stays open so the user can retry.
                    _currentView.Close();
                }
            }
        }

        public ObservableCollection<VersViewModel> Verzen
        {
            get
            {
                return _verzen;
            }
            set
            {
                _verzen = value;
                OnPropertyChanged("Verzen");
            }
        }

        public RelayCommand SaveCommand
        {
            get
            {
                return _saveCommand;
            }
            set
            {
                _saveCommand = value;
                OnPropertyChanged("SaveCommand");
            }
        }

        /// <summary>
        /// Closes without saving, so Result stays as it was and nothing is sent to the server.
        /// </summary>
        private void Close(object value)
        {
            _currentView.Close();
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

        public RelayCommand DeleteVersCommand
        {
            get
            {
                return _deleteVersCommand;
            }
            set
            {
                _deleteVersCommand = value;
                OnPropertyChanged("DeleteVersCommand");
            }
        }

        public RelayCommand EditVersImagesCommand
        {
            get
            {
                return _editVersImagesCommand;
            }
            set
            {
                _editVersImagesCommand = value;
                OnPropertyChanged("EditVersImagesCommand");
            }
        }

        public RelayCommand AddVersCommand
        {
            get
            {
                return _addVersCommand;
            }
            set
            {
                _addVersCommand = value;
                OnPropertyChanged("AddVersCommand");
            }
        }

        public string Titel
        {
            get
            {
                return _titel;
            }
            set
            {
                _titel = value;
                OnPropertyChanged("Titel");
            }
        }

        public bool ShowVerzenInverse
        {
            get
            {
                return _showVerzenInverse;
            }
            set
            {
                _showVerzenInverse = value;
                OnPropertyChanged("ShowVerzenInverse");
            }
        }

        public string CopyRight
        {
            get
            {
                return _copyRight;
            }
            set
            {
                _copyRight = value;
                OnPropertyChanged("CopyRight");
            }
        }

        public string VersAanduidingDescription { get; }
    }
}
