/*
 * Backs a settings dialog that lists the wizard definitions from the plugin engine and the
 * church-specific parts. Picking a wizard shows the presentation's wizard settings that belong to
 * it, each wrapped together with the main view model. Presentation is read through the main view
 * model on every access, so it always reflects the current presentation.
 */
using BeamerApp.Entities;
using BeamerApp.Plugin.Core;
using BeamerApp.ViewModels.StyleEditing;
using BeamerApp.Utils.Addons;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BeamerApp.ViewModels
{
    class WizardSettingsViewModel : BeamerAppViewModel
    {
        private ObservableCollection<ChurchSpecificPartWrapper> _churchSpecificParts;
        public ObservableCollection<ChurchSpecificPartWrapper> ChurchSpecificParts
        {
            get
            {
                return _churchSpecificParts;
            }
            set
            {
                _churchSpecificParts = value;
                OnPropertyChanged(nameof(ChurchSpecificParts));
            }
        }

        private MainViewModel _mainViewModel;

        public Presentation Presentation
        {
            get
            {
                return _mainViewModel.Presentation;
            }
        }

        public WizardSettingsViewModel(IView view, MainViewModel mainViewModel)
        {
            // This is the same collection the parts view model uses, not a copy, so changes show
            // up in both places.
            ChurchSpecificParts = mainViewModel.MiscellaneousPartsViewModel.PartsSource;
            
            Wizards = PluginEngine.GetInstance().WizardDefinitions;
            // The lines above read from the parameter because this field is only assigned here.
            _mainViewModel = mainViewModel;

            CloseCommand = new RelayCommand(obj =>
            {
                view.Close();
            });
        }

        private List<IWizardDefinition> _wizards;
        public List<IWizardDefinition> Wizards
        {
            get
            {
                return _wizards;
            }
            set
            {
                _wizards = value;
                OnPropertyChanged(nameof(Wizards));
            }
        }

        private IWizardDefinition _selectedWizard;
        public IWizardDefinition SelectedWizard
        {
            get
            {
                return _selectedWizard;
            }
            set
            {
                _selectedWizard = value;
                OnPropertyChanged(nameof(SelectedWizard));
                OnPropertyChanged(nameof(SelectedWizardSettings));
            }
        }

        public List<WizardSettingWrapper> SelectedWizardSettings
        {
            get
            {
                if (SelectedWizard != null)
                {
                    // Keeps the presentation settings whose ID occurs among the wizard's own
                    // settings, in the presentation's order. Example: if the wizard defines IDs 1
                    // and 3 and the presentation holds 1, 2 and 3, wrappers are made for 1 and 3.
                    // New wrappers are built on every read.
                    var settings = _mainViewModel.Presentation.WizardSettings
                    .Where(b => SelectedWizard.Settings.Where(c => c.ID == b.ID).Count() > 0)
                    .Select(b => new WizardSettingWrapper(b, _mainViewModel));
                    return settings.ToList();
                }
                // With no wizard selected an empty list is returned, so the bound view never gets
                // null.
                return new List<WizardSettingWrapper>();
            }
        }

        public RelayCommand CloseCommand { get; set; }
    
    }
}
