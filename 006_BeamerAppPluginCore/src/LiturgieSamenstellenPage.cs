/*
 * Lets the user reorder, add and remove the wizard's content pages as one list, then writes that
 * list back into the wizard. InitializePage copies every non-settings page into a local
 * collection. The commands edit only that copy, inserting new pages after the selection or
 * deleting the selection. GoToNextPage then adds, removes and moves the wizard's own pages to
 * match. This page reports itself as a settings page, so it never appears in its own list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.Core;

namespace BeamerApp.Plugin.Core
{
    public class LiturgieSamenstellenPage : ViewModel, IWizardPage
    {

        private IWizardPage _selectedWizardPage;
        private ObservableCollection<IWizardPage> _wizardPages;
        private Guid _icon;

        public LiturgieSamenstellenPage()
        {
            IsDefaultPage = false;
            AddMusic = new RelayCommand(AddMusicInLiturgie);
            AddBijbel = new RelayCommand(AddBijbelInLiturgie);
            AddOverige = new RelayCommand(AddOverigeInLiturgie);
            Verwijderen = new RelayCommand(VerwijderenLiturgie);

        }

        /// <summary>
        /// With nothing selected the command does nothing; after a removal the selection is
        /// cleared.
        /// </summary>
        private void VerwijderenLiturgie(object obj)
        {
            if (SelectedWizardPage != null)
            {
                WizardPages.Remove(SelectedWizardPage);
                SelectedWizardPage = null;
            }
        }

        /// <summary>
        /// Inserts the new page directly after the selected one and selects it, so repeated use
        /// builds a run in order. The Bible and song commands below work the same way. Without a
        /// selection it does nothing.
        /// </summary>
        private void AddOverigeInLiturgie(object obj)
        {
            if (SelectedWizardPage != null)
            {
                // The page comes from the wizard, so Wizard must have been set by InitializePage
                // first.
                var newPage = Wizard.GetPage(WizardPageType.SelectedChurchSpecificPart);
                WizardPages.Insert(WizardPages.IndexOf(SelectedWizardPage) + 1, newPage);
                SelectedWizardPage = newPage;
            }
        }

        private void AddBijbelInLiturgie(object obj)
        {
            if (SelectedWizardPage != null)
            {
                var newPage = Wizard.GetPage(WizardPageType.SelectBibleText);
                WizardPages.Insert(WizardPages.IndexOf(SelectedWizardPage) + 1, newPage);
                SelectedWizardPage = newPage;
            }
        }

        private void AddMusicInLiturgie(object obj)
        {
            if (SelectedWizardPage != null)
            {
                var newPage = Wizard.GetPage(WizardPageType.SelectedSong);
                WizardPages.Insert(WizardPages.IndexOf(SelectedWizardPage) + 1, newPage);
                SelectedWizardPage = newPage;
            }
        }

        public IWizardPage SelectedWizardPage
        {
            get { return _selectedWizardPage; }
            set
            {
                _selectedWizardPage = value;
                OnPropertyChanged("SelectedWizardPage");
            }
        }
        public string Tag { get; set; } = "";

        public bool IsDefaultPage
        {
            get;
            set;
        }

        public IWizard Wizard
        {
            get;
            set;
        }

        public string Name
        {
            get { return "Liturgie samenstellen"; }
        }

        public ObservableCollection<IWizardPage> WizardPages
        {
            get { return _wizardPages; }
            set
            {
                _wizardPages = value;
                OnPropertyChanged("WizardPages");
            }
        }

        public bool CanGoToNext()
        {
            return true;
        }

        public IWizardPageView GetPageView()
        {
            return new LiturgieSamenstellenPageView();
        }

        public void GoToNextPage()
        {
            // Eerst alle ? toevoegen
            foreach (var item in WizardPages)
            {
                // Local pages the wizard lacks are appended at its end, and the move loop below
                // sets their final place.
                if (Wizard.WizardPages.IndexOf(item) < 0 && !item.IsSettingsPage())
                {
                    Wizard.WizardPages.Add(item);
                }
            }

            // Dan alle ? verwijderen
            foreach (var item in new List<IWizardPage>(Wizard.WizardPages))
            {
                // Loops over a copy because removing from the collection being enumerated would
                // throw. Settings pages are kept even though the local list never holds them.
                if (WizardPages.IndexOf(item) < 0 && !item.IsSettingsPage())
                {
                    Wizard.WizardPages.Remove(item);
                }
            }

            foreach(var item in new List<IWizardPage>(Wizard.WizardPages))
            {
                // Moves each page to its local index plus 2, so local index 0 goes to wizard index
                // 2. A page missing from the local list, such as a settings page, gets IndexOf -1
                // and goes to index 1. Iterating a copy keeps the loop stable while Move shifts
                // entries.
                Wizard.WizardPages.Move(Wizard.WizardPages.IndexOf(item), WizardPages.IndexOf(item) + 2);
            }
        }

        public void InitializePage(IWizard currentWizard)
        {
            Wizard = currentWizard;

            // Takes only a snapshot of the wizard's pages, so later changes to the wizard's list
            // are not seen until this runs again.
            WizardPages = new ObservableCollection<IWizardPage>(currentWizard.WizardPages.Where(b => !b.IsSettingsPage()));
        }

        public RelayCommand AddMusic
        {
            get;
            set;
        }

        public RelayCommand AddBijbel
        {
            get;
            set;
        }

        public RelayCommand AddOverige
        {
            get;
            set;
        }
        public RelayCommand Verwijderen
        {
            get;
            set;
        }

        public void WizardPageToSlides()
        {

        }

        public WizardPageType GetDefaultPageType()
        {
            return WizardPageType.Custom;
        }


        public void UseIcon(Guid guid)
        {
            _icon = guid;
        }

        public bool IsSettingsPage()
        {
            // Reporting true keeps this page out of its own list in InitializePage and out of the
            // removal step in GoToNextPage.
            return true;
        }

        public void AddVariable(string variableName, string value)
        {

        }
    }
}
