/*
 * Holds the slide models offered in a dialog and the one the user picks. Both commands close the
 * view, and Result records which one did it, so after closing the caller reads Result and then
 * SelectedModel.
 */
using BeamerApp.Entities;
using BeamerApp.Plugin.Core;
using System.Collections.Generic;
using System.Linq;

namespace BeamerApp.ViewModels
{
    class SelectModelViewModel
    {
        public RelayCommand CloseCommand { get; set; }
        public RelayCommand AcceptCommand { get; set; }
        public MainViewModel MainViewModel { get; set; }
        public List<SlideModel> Models { get; set; }
        public SlideModel SelectedModel { get; set; }
        public bool Result { get; set; }

        public SelectModelViewModel(IEnumerable<SlideModel> models, IView view, MainViewModel mainViewmodel)
        {
            this.MainViewModel = mainViewmodel;
            // The models are copied into a list, so the source sequence is enumerated only once.
            this.Models = models.ToList();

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
