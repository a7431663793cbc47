/*
 * Backs the dialog that opens a presentation stored online. The constructor loads the list at
 * once; any exception is logged and leaves an empty list with an error message, so the dialog
 * still opens. Open is enabled only while a file is selected. Success closes the view; a false
 * result or an exception leaves it open and shows the error text.
 */
using BeamerApp.Core;
using BeamerApp.Plugin.Core;
using BeamerApp.Utils;
using System;
using System.Collections.Generic;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// Lists the presentations stored online for the licence, newest first; Open loads the
    /// selected one.
    /// </summary>
    public class OpenOnlineViewModel : BeamerAppViewModel
    {
        private readonly IView _view;
        private readonly MainViewModel _mainViewModel;
        private string _errorMessage;

        public OpenOnlineViewModel(IView view, MainViewModel mainViewModel)
        {
            _view = view;
            _mainViewModel = mainViewModel;
            try
            {
                // LoadPresentations can report an error through the out field while still
                // returning a list. Writing the field directly raises no change notification; the
                // view reads it when it binds.
                Files = WebDAVHandler.LoadPresentations(mainViewModel, out _errorMessage);
            }
            catch (Exception ex)
            {
                ex.LogException("ONLINE_OPENEN");
                // An empty list, not null, so the view's binding still has a list to show.
                Files = new List<PresentationWebDavFile>();
                _errorMessage = BeamerAppUtils.GetResourceString("ERROR_ONLINE_OPEN");
            }
            OpenCommand = new RelayCommand(Open, obj => SelectedFile != null);
            CloseCommand = new RelayCommand(obj => _view.Close());
        }

        public List<PresentationWebDavFile> Files { get; private set; }
        public PresentationWebDavFile SelectedFile { get; set; }
        public RelayCommand OpenCommand { get; private set; }
        public RelayCommand CloseCommand { get; private set; }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            private set
            {
                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// A false result and an exception both end at the same error message; an exception is
        /// logged first under the same action ID as loading.
        /// </summary>
        private void Open(object obj)
        {
            try
            {
                if (WebDAVHandler.OpenPresentation(_mainViewModel, SelectedFile))
                {
                    _view.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                ex.LogException("ONLINE_OPENEN");
            }
            ErrorMessage = BeamerAppUtils.GetResourceString("ERROR_ONLINE_OPEN");
        }
    }
}
