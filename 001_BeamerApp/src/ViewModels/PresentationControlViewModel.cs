using BeamerApp.Entities;
using BeamerApp.Plugin.Core;
using BeamerApp.Views;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// Presenting: the current slide on the presentation screen, next and previous.
    /// </summary>
    public class PresentationControlViewModel : BeamerAppViewModel
    {
        private Slide _currentSlide;
        private bool _isPresenting;
        private PresentationView _presentationView;

        public PresentationControlViewModel(MainViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;
            NextCommand = new RelayCommand(obj => Step(1), obj => IsPresenting);
            PreviousCommand = new RelayCommand(obj => Step(-1), obj => IsPresenting);
            CloseCommand = new RelayCommand(obj => ClosePresentationScreen(true));
        }

        public MainViewModel MainViewModel { get; private set; }
        public RelayCommand NextCommand { get; private set; }
        public RelayCommand PreviousCommand { get; private set; }
        public RelayCommand CloseCommand { get; private set; }

        /// <summary>
        /// Set by the main window; keeps the current slide in sight.
        /// </summary>
        public IPresentationControlView ControlView { get; set; }

        /// <summary>
        /// True while the mouse selects in the slide list, so the list is not scrolled then.
        /// </summary>
        public bool IsSelecting { get; set; }

        public bool IsPresenting
        {
            get { return _isPresenting; }
            private set
            {
                _isPresenting = value;
                OnPropertyChanged("IsPresenting");
            }
        }

        public bool IsVideoSlide => CurrentSlide is FileSlide && !(CurrentSlide is PowerpointSlide);

        public Slide CurrentSlide
        {
            get { return _currentSlide; }
            set
            {
                _currentSlide = value;
                OnPropertyChanged("CurrentSlide");
                OnPropertyChanged("IsVideoSlide");
                ShowCurrentSlide();
            }
        }

        /// <summary>
        /// Opens the presentation screen full screen, on the second screen where there is one,
        /// starting at the active slide of the editing view.
        /// </summary>
        public void StartPresentation()
        {
            var slides = MainViewModel.Presentation.Slides;
            if (slides.Count == 0)
            {
                return;
            }
            IsPresenting = true;
            _presentationView = new PresentationView { DataContext = this, WindowStyle = WindowStyle.None };
            var screen = System.Windows.Forms.Screen.AllScreens.FirstOrDefault(s => !s.Primary) ?? System.Windows.Forms.Screen.PrimaryScreen;
            _presentationView.Left = screen.Bounds.Left;
            _presentationView.Top = screen.Bounds.Top;
            _presentationView.Show();
            _presentationView.WindowState = WindowState.Maximized;
            CurrentSlide = MainViewModel.PresentationEditingViewModel.ActiveSlide ?? slides[0];
        }

        public void ClosePresentationScreen(bool closeWindow)
        {
            if (_presentationView == null)
            {
                return;
            }
            var view = _presentationView;
            _presentationView = null;
            view.StopVideo();
            if (closeWindow)
            {
                view.Close();
            }
            IsPresenting = false;
        }

        private void Step(int direction)
        {
            var slides = MainViewModel.Presentation.Slides;
            int index = slides.IndexOf(CurrentSlide) + direction;
            if (index >= 0 && index < slides.Count)
            {
                CurrentSlide = slides[index];
            }
        }

        /// <summary>
        /// A media file plays in the video control; a PowerPoint file opens with the system's
        /// program for it.
        /// </summary>
        private void ShowCurrentSlide()
        {
            if (_presentationView == null || CurrentSlide == null)
            {
                return;
            }
            if (CurrentSlide is PowerpointSlide powerpoint)
            {
                _presentationView.StopVideo();
                Process.Start(new ProcessStartInfo(powerpoint.FullPath) { UseShellExecute = true });
            }
            else if (CurrentSlide is FileSlide file)
            {
                _presentationView.ChangeVideo(file.FullPath);
            }
            else
            {
                _presentationView.StopVideo();
            }
            ControlView?.SetPosistion();
        }
    }
}
