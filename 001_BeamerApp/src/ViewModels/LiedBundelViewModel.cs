/*
 * The dialog edits a JSON deep copy of the given song book, so closing without saving leaves the
 * caller's object untouched. Save updates the book on the server when it has a positive ID and
 * posts it as new otherwise, then stores the server's reply in Result and closes the view. If
 * saving fails, it shows a message, logs the exception and keeps the dialog open with Result
 * unchanged.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.API.Models;
using BeamerApp.Entities;
using BeamerApp.Plugin.Core;
using System;
using System.Windows;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// Edits a copy of a song book; Save stores it on the server and puts the stored book in
    /// Result.
    /// </summary>
    public class LiedBundelViewModel : BeamerAppViewModel
    {
        private readonly IView _view;
        private readonly MainViewModel _mainViewModel;

        public LiedBundelViewModel(LiedBundel liedBundel, IView view, MainViewModel mainViewModel)
        {
            LiedBundel = Presentation.Copy(liedBundel);
            _view = view;
            _mainViewModel = mainViewModel;
            SaveCommand = new RelayCommand(Save);
            // Closing without a successful save leaves Result null.
            CloseCommand = new RelayCommand(obj => _view.Close());
        }

        public LiedBundel LiedBundel { get; private set; }
        public LiedBundel Result { get; private set; }
        public RelayCommand SaveCommand { get; private set; }
        public RelayCommand CloseCommand { get; private set; }

        private void Save(object obj)
        {
            var client = new LiedBundelsClient();
            client.HttpClient.GetHttpClientReady(_mainViewModel.CurrentLicense);
            try
            {
                // An ID of 0 or less marks a book that is not yet on the server.
                Result = LiedBundel.ID > 0 ? client.PutLiedBundel(LiedBundel.ID, LiedBundel) : client.PostLiedBundel(LiedBundel);
                _view.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(BeamerAppUtils.GetResourceString("ERROR_SAVING"), BeamerAppUtils.GetResourceString("ERROR_SAVING_CAPTION"));
                ex.LogException("LIEDBUNDEL_OPSLAAN");
            }
        }
    }
}
