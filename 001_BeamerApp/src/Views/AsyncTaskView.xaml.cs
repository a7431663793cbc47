using System.Windows;

namespace BeamerApp.Views
{
    /// <summary>
    /// A progress window shown while a task runs; the task closes it.
    /// </summary>
    public partial class AsyncTaskView : Window
    {
        public AsyncTaskView()
        {
            InitializeComponent();
        }
    }
}
