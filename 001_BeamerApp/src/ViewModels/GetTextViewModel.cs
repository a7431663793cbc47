/*
 * Backs a dialog that asks for a line of text. StringInput holds the entry. Accept sets Result to
 * true and Close sets it to false, each just before closing the supplied view, so Result tells
 * whether StringInput was confirmed once the view has closed.
 */
using BeamerApp.Plugin.Core;
using System.Windows;

namespace BeamerApp.ViewModels
{
    class GetTextViewModel
    {
        public RelayCommand CloseCommand { get; set; }
        public RelayCommand AcceptCommand { get; set; }
        public MainViewModel MainViewModel { get; set; }
        public string StringInput { get; set; }
        public bool Result { get; set; }

        public GetTextViewModel(IView view, MainViewModel mainViewmodel)
        {
            MainViewModel = mainViewmodel;

            CloseCommand = new RelayCommand(obj =>
            {
                Result = false;
                view.Close();
            });

            AcceptCommand = new RelayCommand(obj =>
            {
                Result = true;
                view.Close();
            });
        }
    }

}
