/*
 * Holds a presentation's slides, library images, slide models and wizard settings, and converts
 * the whole object to and from JSON with the shared JsonSettings. TypeNameHandling.Objects writes
 * each object's type name, so slides and containers read back as their derived types, such as
 * FileSlide or TextContainer. Copy uses the same round trip to make deep copies. Only the Slides,
 * LatestSelectedBible and UseNotenbalk setters raise change notifications; the other properties do
 * not.
 */
using BeamerApp.Core;
using BeamerApp.Plugin.Core.Wizard;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BeamerApp.Entities
{
    /// <summary>
    /// The slides and everything they use. A presentation file (.bpt) is this object as JSON with
    /// the type names of its objects, as the clipboard and the parts' SlidesJSON use.
    /// </summary>
    public class Presentation : ViewModel
    {
        /// <summary>
        /// ToJson, FromJson and Copy all use this one setting, so changing it changes the saved
        /// format, and files written with one setting may not read back under another.
        /// </summary>
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects };

        private ObservableCollection<Slide> _slides = new ObservableCollection<Slide>();
        private int _latestSelectedBible;
        private bool _useNotenbalk;

        public ObservableCollection<Slide> Slides
        {
            get { return _slides; }
            set
            {
                _slides = value;
                OnPropertyChanged("Slides", true);
            }
        }

        public ObservableCollection<LibraryImage> LibraryImages { get; set; } = new ObservableCollection<LibraryImage>();
        public ObservableCollection<SlideModel> SlideModels { get; set; } = new ObservableCollection<SlideModel>();
        public SlideModel DefaultSlideModel { get; set; }
        public List<WizardSetting> WizardSettings { get; set; } = new List<WizardSetting>();

        public int LatestSelectedBible
        {
            get { return _latestSelectedBible; }
            set
            {
                _latestSelectedBible = value;
                OnPropertyChanged("LatestSelectedBible", true);
            }
        }

        public bool UseNotenbalk
        {
            get { return _useNotenbalk; }
            set
            {
                _useNotenbalk = value;
                OnPropertyChanged("UseNotenbalk", true);
            }
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, JsonSettings);
        }

        public static Presentation FromJson(string json)
        {
            return JsonConvert.DeserializeObject<Presentation>(json, JsonSettings);
        }

        /// <summary>
        /// A deep copy through the same JSON form.
        /// </summary>
        public static T Copy<T>(T value)
        {
            // Only what Json.NET serialises is copied, so members it skips come back with default
            // values in the copy.
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, JsonSettings), JsonSettings);
        }
    }
}
