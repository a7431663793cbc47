/*
 * These are the small window interfaces that view models call back into: closing, switching wizard
 * pages, controlling video playback and positioning the presentation control view. They let view
 * models avoid referring to window classes.
 */
using BeamerApp.Plugin.Core.Wizard;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// A window as its view model sees it.
    /// </summary>
    public interface IView
    {
        void Close();
    }

    public interface IWizardView : IView
    {
        void ChangePage(IWizardPage page);
    }

    public interface IPresentationView
    {
        void ChangeVideo(string path);
        void PlayPauseVideo();
        void StopVideo();
    }

    public interface IPresentationControlView
    {
        void SetPosistion();
    }

    public interface ISlideModelEditView : IView
    {
    }
}
