namespace BeamerApp.Plugin.Core.Wizard
{
    /// <summary>
    /// What provides a wizard setting's choices; no member is called yet.
    /// </summary>
    public interface ISettingsProvider
    {
    }
}
