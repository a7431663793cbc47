/*
 * Lets the user pick one church-specific part from a shared collection by searching on its name,
 * then has the wizard add that part's slides. One constructor starts with no selection. The other
 * preselects the part with a given ID and uses its name as both the page title and the search
 * text. Parts is rebuilt from the search text on every read, and the page can only move on once a
 * part is selected.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Models;
using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.Entities;
using BeamerApp.Views.Wizard;
using System.Collections.ObjectModel;
using System.Linq;

namespace BeamerApp.ViewModels
{
    class SelectedPartWizardPage : WizardPage
    {
        private ObservableCollection<ChurchSpecificPartWrapper> partsSource;
        private string _name;

        public SelectedPartWizardPage(ObservableCollection<ChurchSpecificPartWrapper> partsSource)
        {
            this.partsSource = partsSource;
            Name = BeamerAppUtils.GetResourceString("SELECT_PART_WIZARD_PAGE");
            IsDefaultPage = true;
            SearchTerm = string.Empty;
        }

        public SelectedPartWizardPage(ObservableCollection<ChurchSpecificPartWrapper> partsSource, int id)
        {
            this.partsSource = partsSource;
            // SingleOrDefault gives null when no part has this ID and throws if more than one
            // does.
            SelectedPart = this.partsSource
                .Where(b => b.Part.ID == id)
                .SingleOrDefault();
            if(SelectedPart != null)
            {               
                Name = SelectedPart.Part.Name;
                // Using the name as the search text narrows the list at once to that part and any
                // others whose name contains it.
                SearchTerm = Name;
            } else
            {
                Name = BeamerAppUtils.GetResourceString("SELECT_PART_WIZARD_PAGE");
                SearchTerm = string.Empty;
            }
            IsDefaultPage = true;
        }

        private ChurchSpecificPartWrapper _selectedPart;
        public ChurchSpecificPartWrapper SelectedPart
        {
            get
            {
                return _selectedPart;
            }
            set
            {
                _selectedPart = value;
                OnPropertyChanged(nameof(SelectedPart));
            }
        }

        private string _searchTerm;
        public string SearchTerm
        {
            get
            {
                return _searchTerm;
            }
            set
            {
                _searchTerm = value;
                OnPropertyChanged(nameof(SearchTerm));
                OnPropertyChanged(nameof(Parts));
            }
        }

        public ObservableCollection<ChurchSpecificPartWrapper> Parts
        {
            get
            {
                // Spaces are removed and letters are upper-cased on both sides, so the search "our
                // fa" finds "Our Father".
                var cleanSearchTerm = SearchTerm.Replace(" ", "").ToUpperInvariant();
                // A new collection sorted by name is built on each read, which is why setting
                // SearchTerm raises a notification for Parts.
                return new ObservableCollection<ChurchSpecificPartWrapper>(partsSource
                    .Where(b => b.Part.Name.Replace(" ", "").ToUpperInvariant().Contains(cleanSearchTerm))
                    .OrderBy(b => b.Part.Name));
            }
        }

        #region Base implementations
        public override string Name
        {
            get
            {
                // A Tag of "TEKST" takes precedence over the stored name.
                if (Tag.Equals("TEKST"))
                {
                    return BeamerAppUtils.GetResourceString("SELECT_PART_WIZARD_PAGE_TEKST");
                }
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }



        public override bool CanGoToNext()
        {
            return SelectedPart != null;
        }

        public override IWizardPageView GetPageView()
        {
            return new SelectChurchSpecificPart();
        }

        public override void WizardPageToSlides()
        {
            // SelectedPart is not null here as long as the wizard checked CanGoToNext first.
            _currentWizard.AddChurchSpecific(SelectedPart.Part.ID, AddedVariables);
        }

        public override WizardPageType GetDefaultPageType()
        {
            return WizardPageType.CUSTOM_PART;
        }
        #endregion
    }
}
