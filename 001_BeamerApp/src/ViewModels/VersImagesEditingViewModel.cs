/*
 * Edits the ordered list of images attached to a verse. Existing images are loaded from the server
 * in their stored Order when the verse already has a positive ID. The user can add images from
 * disk, move them up or down, or delete them, and deletions are kept in removedVerzen. Save and
 * Close only set Result and close the current view; this class sends nothing back, so the final
 * order of Verzen and the removed items are what a caller would read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows;
using BeamerApp.Core;
using BeamerApp.Core.API.Models;
using BeamerApp.Plugin.Core;
using BeamerApp.Core.API.Clients;

namespace BeamerApp.ViewModels
{
    class VersImagesEditingViewModel : ViewModel
    {
        private IView _currentView;
        private Core.API.Models.Vers _input;
        private MainViewModel _mainViewModel;

        private ObservableCollection<VersImageViewModel> _verzen;

        /// <summary>
        /// True after Save, false after Close; it stays false if the view is closed any other way.
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// Collects the image view models deleted by the user, in deletion order, alongside the
        /// remaining Verzen.
        /// </summary>
        public List<VersImageViewModel> removedVerzen;

        public VersImagesEditingViewModel(Core.API.Models.Vers input, IView currentView, MainViewModel mainViewModel)
        {
            _input = input;
            _currentView = currentView;

            Verzen = new ObservableCollection<VersImageViewModel>();
            _mainViewModel = mainViewModel;
            // Verses with an ID of 0 or less start with no images and make no API call.
            if (input.ID > 0)
            {
                var client = new VersImagesClient();
                client.HttpClient.GetHttpClientReady(mainViewModel.CurrentLicense);

                foreach (var image in client.GetVersImages(input.ID).OrderBy(b => b.Order))
                    Verzen.Add(new VersImageViewModel(image));
            }
            removedVerzen = new();

            InitializeCommands();
        }

        /// <summary>
        /// Replaces the view that Save and Close will close.
        /// </summary>
        public void ChangeView(IView currentView)
        {
            _currentView = currentView;
        }

        public ObservableCollection<VersImageViewModel> Verzen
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

        private void InitializeCommands()
        {
            SaveCommand = new RelayCommand(new Action<object>(Save));
            CloseCommand = new RelayCommand(new Action<object>(Close));
            AddVersCommand = new RelayCommand(new Action<object>(AddVers));
            DeleteVersCommand = new RelayCommand(new Action<object>(DeleteVers));
            DownCommand = new RelayCommand(new Action<object>(DownVers));
            UpCommand = new RelayCommand(new Action<object>(UpVers));
        }

        /// <summary>
        /// Asks for a jpg, png or bmp file and adds it at the end of the list as a new VersImage
        /// with only its image bytes set. Cancelling the dialog adds nothing.
        /// </summary>
        private void AddVers(object obj)
        {
            var diag = new Microsoft.Win32.OpenFileDialog();
            diag.CheckFileExists = true;
            diag.Filter = "Afbeeldingen|*.jpg;*.png;*.bmp";
            if (diag.ShowDialog().Value)
                if (File.Exists(diag.FileName))
                {
                    var image = BeamerAppUtils.ConvertImageToByteArray(System.Drawing.Image.FromFile(diag.FileName));
                    Verzen.Add(new VersImageViewModel(new VersImage() { Image = image }));
                }
        }

        private void UpVers(object obj)
        {
            // The first item stays put. For example, an item at index 2 moves to index 1. An item
            // not in the list gives -1, and Move then throws.
            if (Verzen.IndexOf(obj as VersImageViewModel) != 0)
            {
                Verzen.Move(Verzen.IndexOf(obj as VersImageViewModel), Verzen.IndexOf(obj as VersImageViewModel) - 1);
            }
        }

        private void DownVers(object obj)
        {
            // The last item stays put. For example, with 4 items, one at index 1 moves to index 2,
            // while one at index 3 does not move.
            if (Verzen.IndexOf(obj as VersImageViewModel) != Verzen.Count - 1)
            {
                Verzen.Move(Verzen.IndexOf(obj as VersImageViewModel), Verzen.IndexOf(obj as VersImageViewModel) + 1);
            }
        }

        /// <summary>
        /// The argument must be a VersImageViewModel, otherwise the cast throws. The item is taken
        /// out of the visible list and remembered as removed.
        /// </summary>
        private void DeleteVers(object obj)
        {
            Verzen.Remove((VersImageViewModel)obj);
            removedVerzen.Add((VersImageViewModel)obj);
        }

        /// <summary>
        /// Leaves Verzen and removedVerzen as they are and only marks the result as accepted before
        /// closing.
        /// </summary>
        private void Save(object value)
        {
            Result = true;
            _currentView.Close();
        }

        private VersViewModel _vers;

        public VersViewModel Vers
        {
            get
            {
                return _vers;
            }

            set
            {
                _vers = value;
                OnPropertyChanged("Vers");
            }
        }

        private RelayCommand _saveCommand;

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
        /// Marks the result as cancelled; the current list and removed items are not reset.
        /// </summary>
        private void Close(object value)
        {
            Result = false;
            _currentView.Close();
        }

        private RelayCommand _closeCommand;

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

        private RelayCommand _upCommand;

        public RelayCommand UpCommand
        {
            get
            {
                return _upCommand;
            }

            set
            {
                _upCommand = value;
                OnPropertyChanged("UpCommand");
            }
        }
        private RelayCommand _downCommand;

        public RelayCommand DownCommand
        {
            get
            {
                return _downCommand;
            }

            set
            {
                _downCommand = value;
                OnPropertyChanged("DownCommand");
            }
        }
        private RelayCommand _deleteVersCommand;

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
        private RelayCommand _addVersCommand;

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
    }
}
