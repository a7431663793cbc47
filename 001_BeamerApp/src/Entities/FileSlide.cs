namespace BeamerApp.Entities
{
    /// <summary>
    /// A slide that shows a media file: File is its stored name, FullPath where it is.
    /// </summary>
    public class FileSlide : Slide
    {
        public string File { get; set; }
        public string FullPath { get; set; }
    }
}
