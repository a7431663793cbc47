/*
 * A slide model holds a background and a set of template containers. CreateSlide builds a new
 * Slide with that background and a clone of each container, so editing the slide never changes the
 * model. Its properties raise no change notifications.
 */
using BeamerApp.Core;
using BeamerApp.Plugin.Core;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace BeamerApp.Entities
{
    /// <summary>
    /// A named slide layout that new slides are copied from.
    /// </summary>
    public class SlideModel : ViewModel
    {
        public SlideModel()
        {
            Containers = new ObservableCollection<Container>();
        }

        public string Name { get; set; }
        public Guid BackgroundID { get; set; }
        public ObservableCollection<Container> Containers { get; set; }

        public Slide CreateSlide()
        {
            return new Slide
            {
                BackgroundID = BackgroundID,
                Containers = new ObservableCollection<Container>(Containers.Select(c => c.Clone()))
            };
        }
    }
}
