using System;

namespace BeamerApp.Entities
{
    /// <summary>
    /// An image of the presentation's library, referred to by its ID.
    /// </summary>
    public class LibraryImage
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public byte[] Image { get; set; }
    }
}
