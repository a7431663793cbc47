/*
 * Wraps a single slide and raises a change notification when it is replaced, so a bound view shows
 * the new slide.
 */
using BeamerApp.Entities;
using BeamerApp.Utils;

namespace BeamerApp.ViewModels
{
    class VariablesViewModel : BeamerAppViewModel
    {
        /// <summary>
        /// Writing this field directly skips the notification; assign Slide instead so the view
        /// updates.
        /// </summary>
        public Slide _slide;
        public Slide Slide
        {
            get
            {
                return _slide;
            }
            set
            {
                _slide = value;
                OnPropertyChanged(nameof(Slide));
            }
        }

        public VariablesViewModel(Slide slide)
        {
            this.Slide = slide;
        }
    }
}
