using System;

namespace BeamerApp.Utils
{
    /// <summary>
    /// A presentation stored online as "dd-MM-yyyy;Name.bpt".
    /// </summary>
    public class PresentationWebDavFile
    {
        public string File { get; set; }
        public DateTime PresentationDate { get; set; }
        public string Name { get; set; }
    }
}
