/*
 * Drives the wizard window by creating the Wizard, exposing Next, Previous and Close commands, and
 * moving CurrentWizard.CurrentPage through WizardPages while telling the view which page to show.
 * On the last page, Next builds the presentation on a background thread behind a modal progress
 * dialog. The finished presentation is swapped into MainViewModel on the dialog's dispatcher.
 * NextText switches between the finish and next resource texts depending on whether the current
 * page is the last one.
 */
using BeamerApp.Core;
using BeamerApp.Plugin.Core;
using BeamerApp.Views;
using System;

namespace BeamerApp.ViewModels
{
    public class WizardViewModel : BeamerAppViewModel
    {
        IWizardView _view;
        private string _nextText;

        public WizardViewModel(IWizardView view, MainViewModel mainViewModel, IWizardDefinition wizardDefinition)
        {
            this._mainViewModel = mainViewModel;
            _view = view;
            this.CloseCommand = new BeamerApp.Plugin.Core.RelayCommand(new Action<object>(obj => view.Close()));
            // CurrentWizard must exist before the command predicates run and before the initial
            // GoToNextPage below.
            CurrentWizard = new Wizard(wizardDefinition, mainViewModel, this);
            
            NextCommand = new RelayCommand(GoToNextPage, CanGoToNextPage);
            PreviousCommand = new RelayCommand(GoToPreviousPage, CanGoToPreviousPage);
            // With CurrentPage still null, this call opens WizardPages[0], and indexing throws if
            // the definition added no pages.
            GoToNextPage(null);
        }

        private bool CanGoToNextPage(object obj)
        {
            if (CurrentWizard.CurrentPage == null)
            {
                return false;
            }
            return CurrentWizard.CurrentPage.CanGoToNext();
        }

        private bool CanGoToPreviousPage(object obj)
        {
            if (CurrentWizard.CurrentPage == null)
            {
                return false;
            }
            else
            {
                // Previous is disabled on the first page, which keeps GoToPreviousPage from
                // indexing position -1.
                return (CurrentWizard.WizardPages.IndexOf(CurrentWizard.CurrentPage) != 0);
            }
        }

        public void GoToPreviousPage(object param)
        {
            CurrentWizard.CurrentPage = CurrentWizard.WizardPages[CurrentWizard.WizardPages.IndexOf(CurrentWizard.CurrentPage) - 1];
            _view.ChangePage(CurrentWizard.CurrentPage);

            if (CurrentWizard.WizardPages[CurrentWizard.WizardPages.Count - 1] == CurrentWizard.CurrentPage)
            {
                this.NextText = BeamerAppUtils.GetResourceString("TRIAL_FINISH");
            }
            else
            {
                this.NextText = BeamerAppUtils.GetResourceString("TRIAL_NEXT");
            }
        }

        /// <summary>
        /// Opens the first page when there is no current page, generates the presentation when on
        /// the last page, and otherwise advances one page. InitializePage runs each time a page is
        /// entered going forward, but not when returning to it through Previous.
        /// </summary>
        public void GoToNextPage(object param)
        {
            if (CurrentWizard.CurrentPage == null)
            {
                CurrentWizard.CurrentPage = CurrentWizard.WizardPages[0];
                CurrentWizard.CurrentPage.InitializePage(CurrentWizard);
                _view.ChangePage(CurrentWizard.CurrentPage);
            }
            else
            {
                // The current page's own GoToNextPage runs first, whether or not it is the last
                // page.
                CurrentWizard.CurrentPage.GoToNextPage();
                if (CurrentWizard.WizardPages[CurrentWizard.WizardPages.Count - 1] == CurrentWizard.CurrentPage)
                {
                    _mainViewModel.Presentation.Slides.Clear();

                    AsyncTaskView window = new AsyncTaskView();
                    window.Height = 100;
                    window.titleText.Content = "Presentatie genereren...";

                    // FillPresentation and the slide expressions run off the UI thread. Only the
                    // swap into MainViewModel and closing the dialog go through window.Dispatcher,
                    // because WPF objects belong to the thread that created them.
                    System.Threading.Thread thread = new System.Threading.Thread(delegate ()
                    {
                        Entities.Presentation presentation = _mainViewModel.CreateEmptyPresentation();
                        CurrentWizard.FillPresentation(presentation);

                        foreach (var slide in presentation.Slides)
                        {
                            slide.ExecuteContainerExpressions(presentation, this._mainViewModel.TextEngine);
                        }

                        window.Dispatcher.BeginInvoke(new Action(() => {
                            _mainViewModel.PresentationEditingViewModel.UnloadCurrentPresentation();
                            _mainViewModel.Presentation = presentation;

                            window.Close();
                        }));

                    });

                    thread.Start();

                    // The wizard view closes right after the thread starts. ShowDialog then blocks
                    // until the background work closes the progress window, so FileChanged is set
                    // only after the new presentation is in place.
                    _view.Close();

                    window.ShowDialog();
                    _mainViewModel.FileChanged = true;
                }
                else
                {
                    CurrentWizard.CurrentPage = CurrentWizard.WizardPages[CurrentWizard.WizardPages.IndexOf(CurrentWizard.CurrentPage) + 1];
                    CurrentWizard.CurrentPage.InitializePage(CurrentWizard);
                    _view.ChangePage(CurrentWizard.CurrentPage);
                }

            }

            // Runs after every branch so the button text matches the page now shown: TRIAL_FINISH
            // on the last page, TRIAL_NEXT elsewhere.
            if (CurrentWizard.WizardPages[CurrentWizard.WizardPages.Count - 1] == CurrentWizard.CurrentPage)
            {
                this.NextText = BeamerAppUtils.GetResourceString("TRIAL_FINISH");
            }
            else
            {
                this.NextText = BeamerAppUtils.GetResourceString("TRIAL_NEXT");
            }
        }

        public string NextText
        {
            get
            {
                return _nextText;
            }
            set
            {
                _nextText = value;
                OnPropertyChanged("NextText");
            }
        }

        public Wizard CurrentWizard
        {
            get;
            set;
        }

        public MainViewModel _mainViewModel
        {
            get;
            private set;
        }

        public RelayCommand CloseCommand
        {
            get;
            private set;
        }

        RelayCommand _nextCommand;
        public RelayCommand NextCommand
        {
            get
            {
                return _nextCommand;
            }
            set
            {
                _nextCommand = value;
                OnPropertyChanged("NextCommand");
            }
        }
        RelayCommand _previousCommand;
        public RelayCommand PreviousCommand
        {
            get
            {
                return _previousCommand;
            }
            set
            {
                _previousCommand = value;
                OnPropertyChanged("PreviousCommand");
            }
        }
    }
}
