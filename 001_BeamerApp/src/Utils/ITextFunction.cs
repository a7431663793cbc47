using BeamerApp.Entities;

namespace BeamerApp.Utils
{
    /// <summary>
    /// A function that a slide text calls as [Name(a;b)].
    /// </summary>
    public interface ITextFunction
    {
        int NeededParameters();
        string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation);
    }
}
