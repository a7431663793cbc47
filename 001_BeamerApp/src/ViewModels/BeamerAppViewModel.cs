using BeamerApp.Core;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// Base of the program's view models.
    /// </summary>
    public class BeamerAppViewModel : ViewModel
    {
    }
}
