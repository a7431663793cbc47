/*
 * An image container stores one library image ID and reports it as its only used image unless the
 * ID is Guid.Empty. It clones itself through the presentation's JSON copy. SetIcon replaces the
 * image only when IsIconContainer is set; other image containers ignore the call.
 */
using BeamerApp.Plugin.Core;
using System;
using System.Collections.Generic;

namespace BeamerApp.Entities
{
    /// <summary>
    /// Shows a library image. An icon container takes the icon that a wizard page sets.
    /// </summary>
    public class ImageContainer : Container
    {
        private Guid _imageID;

        public Guid ImageID
        {
            get { return _imageID; }
            set
            {
                _imageID = value;
                OnPropertyChanged("ImageID", true);
            }
        }

        public bool IsIconContainer { get; set; }

        public override IEnumerable<Guid> GetUsedImages() => ImageID == Guid.Empty ? new Guid[0] : new[] { ImageID };
        public override Container Clone() => Presentation.Copy<Container>(this);

        public override void SetIcon(Guid iconId)
        {
            if (IsIconContainer)
            {
                ImageID = iconId;
            }
        }
    }
}
