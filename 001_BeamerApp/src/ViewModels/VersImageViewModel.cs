/*
 * Wraps a verse image and exposes its bytes as a property that raises change notifications.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Models;

namespace BeamerApp.ViewModels
{
    class VersImageViewModel : ViewModel
    {
        public VersImage Vers { get; set; }
        public VersImageViewModel(VersImage v)
        {
            // The bytes are copied over only when present, so Image stays null otherwise. Later
            // changes to Vers.Image are not passed on to Image.
            if (v.Image != null)
            {
                this.Image = v.Image;
            }
            this.Vers = v;
        }

        private byte[] _image;
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                OnPropertyChanged(nameof(Image));
            }
        }
    }
}
