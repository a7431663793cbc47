/*
 * Loads the server's song books and their songs when it is built, and turns one chosen song into
 * slides of a presentation. The constructor fetches all books first, then makes one synchronous
 * song request per book, and sets each song's book on it; the result replaces the static
 * LiederenSource, which every instance shares. AddLied builds one label per song and passes it to
 * CreateSlide for every slide, fetching verse images from the server one at a time. Every client
 * is prepared with the main view model's licence before its first request, so CurrentLicense must
 * already be set.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.API.Models;
using BeamerApp.Entities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// The song books and songs of the server, and the slides of a song.
    /// </summary>
    public class LiederenViewModel : BeamerAppViewModel
    {
        private readonly MainViewModel _mainViewModel;

        /// <summary>
        /// Every song, each with its song book.
        /// </summary>
        public static List<Lied> LiederenSource { get; set; } = new List<Lied>();

        public ObservableCollection<LiedBundel> LiedBundels { get; set; }

        public LiederenViewModel(MainViewModel mainViewModel)
        {
            _mainViewModel = mainViewModel;
            var bundelsClient = new LiedBundelsClient();
            bundelsClient.HttpClient.GetHttpClientReady(mainViewModel.CurrentLicense);
            var liederenClient = new LiederenClient();
            liederenClient.HttpClient.GetHttpClientReady(mainViewModel.CurrentLicense);

            LiedBundels = new ObservableCollection<LiedBundel>(bundelsClient.GetLiedBundels());
            // Setting LiedBundel here is what AddLied needs later to build the label from the
            // book's Aanduiding and VersAanduiding. A book with no songs adds nothing.
            LiederenSource = LiedBundels.SelectMany(bundel => liederenClient.GetLiederen(bundel.ID).Select(lied =>
            {
                lied.LiedBundel = bundel;
                return lied;
            })).ToList();
        }

        /// <summary>
        /// A slide per verse of lied.Verzen; a verse with images gets a slide per image.
        /// </summary>
        public void AddLied(Lied lied, Presentation presentation, Guid iconId)
        {
            var imagesClient = new VersImagesClient();
            imagesClient.HttpClient.GetHttpClientReady(_mainViewModel.CurrentLicense);

            // Reversing here also reverses the verse numbers listed in the label, because that
            // list is built from the same list.
            var verzen = lied.VerzenTonenOmgekeerdVoorDitLied ? lied.Verzen.Reverse().ToList() : lied.Verzen.ToList();
            // Example: book label "X", song number 23, verses 1 and 3 gives "X 23: 1, 3". Without
            // VersAanduiding, or with no verses, it stays "X 23".
            var aanduiding = lied.LiedBundel.Aanduiding + " " + lied.Nummer;
            if (lied.LiedBundel.VersAanduiding && verzen.Count > 0)
            {
                aanduiding += ": " + string.Join(", ", verzen.Select(v => v.Nummer));
            }

            foreach (var vers in verzen)
            {
                if (vers.Images != null && vers.Images.Count > 0)
                {
                    // A verse with images gets one slide per image, in Order, with empty text and
                    // the image as background. Its Tekst is not used. Two images give two slides.
                    foreach (var placeholder in vers.Images.OrderBy(i => i.Order))
                    {
                        var image = new LibraryImage
                        {
                            ID = Guid.NewGuid(),
                            Name = aanduiding + " (" + vers.Nummer + "." + placeholder.Order + ")",
                            Image = imagesClient.GetVersImage(lied.ID, vers.Nummer, placeholder.Order).Image
                        };
                        presentation.LibraryImages.Add(image);
                        var slide = CreateSlide(presentation, aanduiding, string.Empty, iconId);
                        // The background is set after CreateSlide has already added the slide to
                        // the presentation; the returned reference is the one in the list.
                        slide.BackgroundID = image.ID;
                    }
                }
                else
                {
                    CreateSlide(presentation, aanduiding, vers.Tekst, iconId);
                }
            }
        }

        /// <summary>
        /// Every slide comes from the presentation's default model and is appended at the end. The
        /// label goes into PartGroup and into the title variables, and the text goes into Tekst.
        /// The icon is set on every container only when iconId is not Guid.Empty.
        /// </summary>
        private static Slide CreateSlide(Presentation presentation, string aanduiding, string tekst, Guid iconId)
        {
            var slide = presentation.DefaultSlideModel.CreateSlide();
            slide.PartGroup = aanduiding;
            slide.Variables.Add("Tekst", tekst);
            slide.Variables.Add("DiaType", "Lied");
            slide.Variables.Add("LiturgieAanduiding", aanduiding);
            slide.Variables.Add("OnderdeelTitel", aanduiding);
            if (iconId != Guid.Empty)
            {
                foreach (var container in slide.Containers)
                {
                    container.SetIcon(iconId);
                }
            }
            presentation.Slides.Add(slide);
            return slide;
        }
    }
}
