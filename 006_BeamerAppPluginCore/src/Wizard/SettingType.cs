namespace BeamerApp.Plugin.Core.Wizard
{
    /// <summary>
    /// The kind of a wizard setting. The plug-ins name one kind by several names; names of one
    /// kind share one value.
    /// </summary>
    public enum SettingType
    {
        /// <summary>
        /// The ID of a church-specific part.
        /// </summary>
        MiscellaneousPart = 0,
        ChurchSpecific = MiscellaneousPart,
        StringInfo = MiscellaneousPart,
        File = MiscellaneousPart,

        Boolean = 1,
        Bool = Boolean,
        BOOL = Boolean,

        Icon = 2,
        IMAGE = Icon,

        String = 3,
        Text = String,
        TEXT = String,
        Datum = String,
    }
}
