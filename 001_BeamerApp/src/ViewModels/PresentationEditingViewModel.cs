/*
 * Tracks the slide being edited and provides the ribbon's two commands. AddSlide lets the user
 * pick a model, inserts a slide of it right after the active slide (or at the end when none is
 * active), evaluates its container expressions, and makes it active. EditVariables, enabled only
 * while a slide is active, opens the variables dialog, re-evaluates that slide and marks the file
 * changed. MainViewModel calls UnloadCurrentPresentation before swapping presentations.
 */
using BeamerApp.Entities;
using BeamerApp.Plugin.Core;
using BeamerApp.Views;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// The editing view: the slide being edited and the ribbon's commands.
    /// </summary>
    public class PresentationEditingViewModel : BeamerAppViewModel
    {
        private Slide _activeSlide;

        public PresentationEditingViewModel(MainViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;
            AddSlideCommand = new RelayCommand(AddSlide);
            EditVariablesCommand = new RelayCommand(EditVariables, obj => ActiveSlide != null);
        }

        public MainViewModel MainViewModel { get; private set; }
        public RelayCommand AddSlideCommand { get; private set; }
        public RelayCommand EditVariablesCommand { get; private set; }

        public Slide ActiveSlide
        {
            get { return _activeSlide; }
            set
            {
                _activeSlide = value;
                OnPropertyChanged("ActiveSlide");
            }
        }

        /// <summary>
        /// Drops the selection so it never refers to a slide of the presentation being replaced.
        /// </summary>
        public void UnloadCurrentPresentation()
        {
            ActiveSlide = null;
        }

        /// <summary>
        /// A slide of the chosen model, after the active slide.
        /// </summary>
        private void AddSlide(object obj)
        {
            var view = new SelectModelView { Owner = App.BeamerappMainWindow };
            var viewModel = new SelectModelViewModel(MainViewModel.Presentation.SlideModels, view, MainViewModel);
            view.DataContext = viewModel;
            view.ShowDialog();
            if (viewModel.Result && viewModel.SelectedModel != null)
            {
                var slide = viewModel.SelectedModel.CreateSlide();
                var slides = MainViewModel.Presentation.Slides;
                // Example: with slides A, B, C and B active, IndexOf gives 1 and the new slide
                // goes at 2, between B and C. With nothing active it goes at 3, the end.
                slides.Insert(ActiveSlide == null ? slides.Count : slides.IndexOf(ActiveSlide) + 1, slide);
                // Evaluated after the insert, so the expressions see the slide inside its
                // presentation.
                slide.ExecuteContainerExpressions(MainViewModel.Presentation, MainViewModel.TextEngine);
                ActiveSlide = slide;
            }
        }

        private void EditVariables(object obj)
        {
            var view = new VariablesView { DataContext = new VariablesViewModel(ActiveSlide) };
            view.ShowDialog();
            // Re-evaluated and marked changed every time the dialog closes, whether or not
            // anything was edited.
            ActiveSlide.ExecuteContainerExpressions(MainViewModel.Presentation, MainViewModel.TextEngine);
            MainViewModel.FileChanged = true;
        }
    }
}
