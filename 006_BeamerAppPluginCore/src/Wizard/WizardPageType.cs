namespace BeamerApp.Plugin.Core.Wizard
{
    /// <summary>
    /// The kind of a wizard page. The plug-ins name one kind by several names; names of one kind
    /// share one value.
    /// </summary>
    public enum WizardPageType
    {
        Custom = 0,

        Plugin = 1,
        LiturgieInstellingen = Plugin,
        LiturgieSamenstellen = Plugin,

        Song = 2,
        SelectedSong = Song,
        KerkElementMetIcoon = Song,

        BibleVerse = 3,
        SelectBibleText = BibleVerse,
        BIBLE_TEXT = BibleVerse,
        Reading = BibleVerse,
        Text = BibleVerse,
        KerkElementMetTekst = BibleVerse,

        MiscellaneousPart = 4,
        SelectedChurchSpecificPart = MiscellaneousPart,
        CUSTOM_PART = MiscellaneousPart,
        General = MiscellaneousPart,
        Gebed = MiscellaneousPart,
        LiturgieElementMetTekst = MiscellaneousPart,
    }
}
