/*
 * Fetches the licence's church-specific parts from the server once, when it is built, and keeps
 * them wrapped in PartsSource. The wizard then adds one part's generated slides to a presentation
 * by ID. The main view model's licence must be set before construction to prepare the client.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Clients;
using BeamerApp.Entities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// The church-specific parts of the licence's kerk, and their slides.
    /// </summary>
    public class MiscellaneousPartsViewModel : BeamerAppViewModel
    {
        private readonly MainViewModel _mainViewModel;

        public ObservableCollection<ChurchSpecificPartWrapper> PartsSource { get; set; }

        public MiscellaneousPartsViewModel(MainViewModel mainViewModel)
        {
            _mainViewModel = mainViewModel;
            var client = new ChurchSpecificPartsClient();
            client.HttpClient.GetHttpClientReady(mainViewModel.CurrentLicense);
            PartsSource = new ObservableCollection<ChurchSpecificPartWrapper>(client.GetChurchSpecificParts().Select(p => new ChurchSpecificPartWrapper(p)));
        }

        public void AddChurchPartForWizard(int id, Dictionary<string, string> variables, Presentation presentation)
        {
            // First throws InvalidOperationException when no part has this ID; with duplicate IDs
            // the first in the list wins.
            var wrapper = PartsSource.First(p => p.Part.ID == id);
            // Each generated slide is grouped under the part's name and appended at the end, in
            // the order produced.
            foreach (var slide in wrapper.GenerateSlides(_mainViewModel, variables))
            {
                slide.PartGroup = wrapper.Part.Name;
                presentation.Slides.Add(slide);
            }
        }
    }
}
