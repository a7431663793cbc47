/*
 * Base of the view models: raises PropertyChanged, and its two-argument form also tells the static
 * FileChangedListener when a change touches the open presentation. The listener is static, so
 * there is one for the whole program; while it is null nothing is told.
 */
using BeamerApp.Core.Listeners;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BeamerApp.Core
{
    public class ViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set once by the program; told when a change touches the open presentation.
        /// </summary>
        public static IFileChangedListener FileChangedListener { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when a setter calls this without
        /// an argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged(string propertyName, bool fileChanging)
        {
            OnPropertyChanged(propertyName);
            // The change notification is raised first, then the listener is told.
            if (fileChanging)
                FileChangedListener?.FileChanging();
        }
    }
}
