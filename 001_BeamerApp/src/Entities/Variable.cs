namespace BeamerApp.Entities
{
    /// <summary>
    /// One named value of a slide.
    /// </summary>
    public class Variable
    {
        public Variable()
        {
        }

        public Variable(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public string Value { get; set; }
    }
}
