/*
 * Wraps a verse and copies its text into a property that raises change notifications.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Models;

namespace BeamerApp.ViewModels
{
    class VersViewModel : ViewModel
    {
        public Vers Vers { get; set; }
        public VersViewModel(Vers v)
        {
            // Tekst holds its own copy, so editing it does not change Vers.Tekst.
            Tekst = v.Tekst;
            this.Vers = v;
        }

        private string _tekst;
        public string Tekst
        {
            get
            {
                return _tekst;
            }
            set
            {
                _tekst = value;
                OnPropertyChanged(nameof(Tekst));
            }
        }
    }
}
