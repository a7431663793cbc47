/*
 * Interface with one parameterless callback, FileChanging, for listeners to implement.
 */
namespace BeamerApp.Core.Listeners
{
    public interface IFileChangedListener
    {
        void FileChanging();
    }
}
