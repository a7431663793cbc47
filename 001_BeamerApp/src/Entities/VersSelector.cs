namespace BeamerApp.Entities
{
    /// <summary>
    /// One verse of a song in the wizard's verse choice.
    /// </summary>
    public class VersSelector
    {
        public int VersNummer { get; set; }
        public bool Checked { get; set; }
        public bool Image { get; set; }
    }
}
