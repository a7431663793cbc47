/*
 * Construction loads every bible from the server and then the books of each bible, using licensed
 * HTTP clients, so it blocks on those calls and fails if they fail.
 * AddBijbelTekstToPresentationWizard fetches the verses of a range and appends one slide per
 * verse. Each slide is built from the presentation's default slide model and labelled with one
 * shared range label.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.API.Models;
using BeamerApp.Entities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// The bibles and books of the server, and the slides of a bible text.
    /// </summary>
    public class BijbelsViewModel : BeamerAppViewModel
    {
        private readonly MainViewModel _mainViewModel;

        public ObservableCollection<Bijbel> Bijbels { get; set; }
        public List<BijbelBoek> BijbelBoekenSource { get; set; }

        public BijbelsViewModel(MainViewModel mainViewModel)
        {
            _mainViewModel = mainViewModel;
            var bijbelsClient = new BijbelsClient();
            bijbelsClient.HttpClient.GetHttpClientReady(mainViewModel.CurrentLicense);
            var boekenClient = new BijbelBoekenClient();
            boekenClient.HttpClient.GetHttpClientReady(mainViewModel.CurrentLicense);

            Bijbels = new ObservableCollection<Bijbel>(bijbelsClient.GetBijbels());
            // Makes one book request per bible and flattens the results into one list, so a book
            // ID must be unique across bibles for the Single lookup below.
            BijbelBoekenSource = Bijbels.SelectMany(b => boekenClient.GetBijbelBoeken(b.ID)).ToList();
        }

        /// <summary>
        /// A slide per verse of the range, then the page's variables.
        /// </summary>
        public void AddBijbelTekstToPresentationWizard(int bijbelBoekId, int startChapter, int startVers, int endChapter, int endVers, Presentation presentation, Dictionary<string, string> variables)
        {
            var client = new BijbelVerzenClient();
            client.HttpClient.GetHttpClientReady(_mainViewModel.CurrentLicense);

            // Single throws when the ID is missing or occurs more than once.
            var boek = BijbelBoekenSource.Single(b => b.ID == bijbelBoekId);
            // Example: Genesis 1:1 to 1:5 gives "Genesis 1:1 - 5", while 1:30 to 2:3 gives
            // "Genesis 1:30 - 2:3".
            var aanduiding = boek.Naam + " " + startChapter + ":" + startVers + " - " + (endChapter != startChapter ? endChapter + ":" : "") + endVers;

            foreach (var vers in client.GetBijbelVerzen(bijbelBoekId, startChapter, startVers, endChapter, endVers))
            {
                // DefaultSlideModel must be set; each verse gets its own clone of the model's
                // containers.
                var slide = presentation.DefaultSlideModel.CreateSlide();
                // The shared label groups all verse slides of this range into one part.
                slide.PartGroup = aanduiding;
                slide.Variables.Add("Tekst", vers.Vers + " " + vers.Tekst);
                slide.Variables.Add("DiaType", "Bijbel");
                slide.Variables.Add("LiturgieAanduiding", aanduiding);
                slide.Variables.Add("OnderdeelTitel", aanduiding);
                // The page's variables are applied last, so a key such as Tekst given there
                // replaces the verse text.
                foreach (var variable in variables)
                {
                    if (slide.Variables.ContainsKey(variable.Key))
                        slide.Variables[variable.Key] = variable.Value;
                    else
                        slide.Variables.Add(variable.Key, variable.Value);
                }
                presentation.Slides.Add(slide);
            }
        }
    }
}
