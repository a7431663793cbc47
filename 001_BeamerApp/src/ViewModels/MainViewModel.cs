/*
 * Holds the program's state once a licence is chosen and connects the other view models, each of
 * which receives this instance. The constructor's order matters: the licence is set first, then
 * this object is registered as the static file-changed listener, then the sub-view models are
 * built, then the empty presentation and the menus, and FileChanged is cleared last. Menu items
 * open dialogs and wizards, and load or save files locally or online. Every load goes through
 * OpenPresentation, which fills in missing wizard settings and clears the editing selection.
 * FileChanged is raised through FileChanging and cleared after each successful load or save.
 */
using BeamerApp.Core;
using BeamerApp.Core.Listeners;
using BeamerApp.Entities;
using BeamerApp.Plugin.Core;
using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.Utils;
using BeamerApp.Utils.Addons;
using BeamerApp.ViewModels.Menu;
using BeamerApp.Views;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// The program's state: the licence, the open presentation, the data loaded from the server
    /// and the menus. It is told of every change to the open presentation.
    /// </summary>
    public class MainViewModel : BeamerAppViewModel, IFileChangedListener
    {
        private Presentation _presentation;
        private bool _fileChanged;

        public MainViewModel(License license)
        {
            // This must come before the sub-view models, because LiederenViewModel and
            // MiscellaneousPartsViewModel read CurrentLicense in their constructors to prepare
            // their HTTP clients.
            CurrentLicense = license;
            // From here on, every ViewModel.OnPropertyChanged(name, true) anywhere in the program
            // reaches FileChanging on this instance.
            ViewModel.FileChangedListener = this;
            TextEngine = new TextEngine();
            LiederenViewModel = new LiederenViewModel(this);
            BijbelsViewModel = new BijbelsViewModel(this);
            MiscellaneousPartsViewModel = new MiscellaneousPartsViewModel(this);
            MediaViewModel = new MediaViewModel();
            PresentationEditingViewModel = new PresentationEditingViewModel(this);
            PresentationControlViewModel = new PresentationControlViewModel(this);
            // Presentation is still null at this point, so CreateEmptyPresentation takes the
            // first-start path and builds a fresh default slide model.
            Presentation = CreateEmptyPresentation();
            Menus = CreateMenus();
            // Cleared last so the program starts with its new presentation counted as unchanged.
            FileChanged = false;
        }

        public License CurrentLicense { get; private set; }

        /// <summary>
        /// Read from the licence on every access; no change notification is raised for it.
        /// </summary>
        public bool IsAdmin => CurrentLicense.IsAdministrator;

        public TextEngine TextEngine { get; private set; }

        public LiederenViewModel LiederenViewModel { get; private set; }
        public BijbelsViewModel BijbelsViewModel { get; private set; }
        public MiscellaneousPartsViewModel MiscellaneousPartsViewModel { get; private set; }
        public MediaViewModel MediaViewModel { get; private set; }
        public PresentationEditingViewModel PresentationEditingViewModel { get; private set; }
        public PresentationControlViewModel PresentationControlViewModel { get; private set; }

        public ObservableCollection<MenuBar> Menus { get; private set; }

        /// <summary>
        /// The setter raises PropertyChanged so bindings follow the swap. It leaves FileChanged
        /// alone, which is why callers set that themselves.
        /// </summary>
        public Presentation Presentation
        {
            get { return _presentation; }
            set
            {
                _presentation = value;
                OnPropertyChanged("Presentation");
            }
        }

        public bool FileChanged
        {
            get { return _fileChanged; }
            set
            {
                _fileChanged = value;
                OnPropertyChanged("FileChanged");
            }
        }

        /// <summary>
        /// Called through the static listener. It only sets the flag; load and save clear it.
        /// </summary>
        public void FileChanging()
        {
            FileChanged = true;
        }

        /// <summary>
        /// A presentation without slides that shares the images, models and settings of the open
        /// one, with every wizard setting it lacks.
        /// </summary>
        public Presentation CreateEmptyPresentation()
        {
            var presentation = new Presentation();
            // When a presentation is open, the new one is given the open one's images, models,
            // default model and settings, but no slides.
            if (Presentation != null)
            {
                presentation.LibraryImages = Presentation.LibraryImages;
                presentation.SlideModels = Presentation.SlideModels;
                presentation.DefaultSlideModel = Presentation.DefaultSlideModel;
                presentation.WizardSettings = Presentation.WizardSettings;
            }
            else
            {
                // First start: a fresh default model, also added to SlideModels so it can be
                // chosen like any other.
                presentation.DefaultSlideModel = CreateDefaultSlideModel();
                presentation.SlideModels.Add(presentation.DefaultSlideModel);
            }
            // This runs on both paths, so plugin settings missing from the shared settings list
            // are added there too.
            AddMissingSettings(presentation);
            return presentation;
        }

        /// <summary>
        /// For each setting of every plugin wizard definition, a WizardSetting is added only when
        /// no setting with the same ID exists, so stored values are kept. Because the presence
        /// check sees settings added earlier in the loop, a duplicate ID across definitions adds
        /// only the first one.
        /// </summary>
        private static void AddMissingSettings(Presentation presentation)
        {
            foreach (var setting in PluginEngine.GetInstance().WizardDefinitions.SelectMany(d => d.Settings))
            {
                if (!presentation.WizardSettings.Any(s => s.ID == setting.ID))
                {
                    presentation.WizardSettings.Add(new WizardSetting(setting));
                }
            }
        }

        /// <summary>
        /// The model of a first start: the text of the slide and, top right, its icon.
        /// </summary>
        private static SlideModel CreateDefaultSlideModel()
        {
            // The texts are RTF holding the placeholders [Tekst] and [OnderdeelTitel], the same
            // variable names CreateSlide in LiederenViewModel sets. \fs56 is 28 point and \fs40 is
            // 20 point, since RTF counts half-points.
            var model = new SlideModel { Name = "Standaard" };
            model.Containers.Add(new TextContainer
            {
                ID = Guid.NewGuid(), X = 40, Y = 90, Width = 944, Height = 640, MainContentContainer = true,
                Text = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs56 [Tekst]\par}"
            });
            model.Containers.Add(new TextContainer
            {
                ID = Guid.NewGuid(), X = 40, Y = 20, Width = 800, Height = 60,
                Text = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs40\b [OnderdeelTitel]\par}"
            });
            model.Containers.Add(new ImageContainer { ID = Guid.NewGuid(), X = 900, Y = 15, Width = 100, Height = 70, IsIconContainer = true });
            return model;
        }

        private ObservableCollection<MenuBar> CreateMenus()
        {
            var bestand = new MenuBar { Header = "Bestand" };
            foreach (var definition in PluginEngine.GetInstance().WizardDefinitions)
            {
                // Since C# 5 each foreach iteration gets its own definition variable, so each item
                // opens its own wizard.
                bestand.MenuItems.Add(new MenuItem("Nieuwe presentatie: " + definition.Name, obj => OpenWizard(definition), null, definition.Description));
            }
            bestand.MenuItems.Add(new MenuItem("Openen...", obj => OpenFile()));
            bestand.MenuItems.Add(new MenuItem("Opslaan...", obj => SaveFile()));
            bestand.MenuItems.Add(new MenuItem("Online openen...", obj => ShowDialog(new OpenOnlineView(), view => new OpenOnlineViewModel(view, this))));
            bestand.MenuItems.Add(new MenuItem("Online opslaan...", obj => SaveOnline()));

            var presentatie = new MenuBar { Header = "Presentatie" };
            presentatie.MenuItems.Add(new MenuItem("Presentatie starten", obj => PresentationControlViewModel.StartPresentation()));

            var beheer = new MenuBar { Header = "Beheer" };
            beheer.MenuItems.Add(new MenuItem("Liederen", obj => ShowDialog(new SongsDataMaintenance(), view => new SongsDataMaintenanceViewModel(view, this))));
            beheer.MenuItems.Add(new MenuItem("Wizard instellingen", obj => ShowDialog(new WizardSettingsView(), view => new WizardSettingsViewModel(view, this))));
            // These two items reuse the long-lived view models instead of building new ones, and
            // "Dia modellen" binds to this instance.
            beheer.MenuItems.Add(new MenuItem("Bijbels", obj => ShowDialog(new BibleDataMaintenance(), view => BijbelsViewModel)));
            beheer.MenuItems.Add(new MenuItem("Overige onderdelen", obj => ShowDialog(new MiscellaneousPartsEditingView(), view => MiscellaneousPartsViewModel)));
            beheer.MenuItems.Add(new MenuItem("Dia modellen", obj => ShowDialog(new ModelsEditingView(), view => this)));

            return new ObservableCollection<MenuBar> { bestand, presentatie, beheer };
        }

        /// <summary>
        /// Builds the view model from the view, shows the window modally, and after it closes
        /// disposes whatever DataContext the view then holds, if it implements IDisposable.
        /// </summary>
        private static void ShowDialog<TView>(TView view, Func<TView, object> viewModel) where TView : Window
        {
            view.DataContext = viewModel(view);
            view.ShowDialog();
            (view.DataContext as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Nothing is disposed or read back after the wizard closes.
        /// </summary>
        private void OpenWizard(IWizardDefinition definition)
        {
            var view = new WizardView();
            view.DataContext = new WizardViewModel(view, this, definition);
            view.ShowDialog();
        }

        private void OpenFile()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "BeamerApp presentatie|*.bpt", CheckFileExists = true };
            if (dialog.ShowDialog() == true)
            {
                // Reads the whole file and parses it as JSON. Read or parse exceptions are not
                // caught in this method.
                OpenPresentation(Presentation.FromJson(File.ReadAllText(dialog.FileName)));
            }
        }

        /// <summary>
        /// Makes a loaded presentation the open one, with the wizard settings it lacks.
        /// </summary>
        public void OpenPresentation(Presentation presentation)
        {
            // Settings are filled before the presentation becomes visible. The editing selection
            // is cleared before the swap, so ActiveSlide never points into the old presentation
            // once the new one is set.
            AddMissingSettings(presentation);
            PresentationEditingViewModel.UnloadCurrentPresentation();
            Presentation = presentation;
            FileChanged = false;
        }

        private void SaveFile()
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = "BeamerApp presentatie|*.bpt", DefaultExt = ".bpt" };
            if (dialog.ShowDialog() == true)
            {
                // Writes the whole presentation as JSON. FileChanged is cleared only when the user
                // confirmed the dialog.
                File.WriteAllText(dialog.FileName, Presentation.ToJson());
                FileChanged = false;
            }
        }

        private void SaveOnline()
        {
            // Steps: the dialog asks for a name; cancelling does nothing; a blank name shows a
            // message and saves nothing. Otherwise WebDAVHandler saves: success clears
            // FileChanged, failure shows the resource error text.
            var view = new SaveOnlineView { Owner = App.BeamerappMainWindow };
            var viewModel = new GetTextViewModel(view, this);
            view.DataContext = viewModel;
            view.ShowDialog();
            if (!viewModel.Result)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(viewModel.StringInput))
            {
                MessageBox.Show("Geef de presentatie een naam.", "Online opslaan");
                return;
            }
            if (WebDAVHandler.SavePresentation(this, viewModel.StringInput))
            {
                FileChanged = false;
            }
            else
            {
                MessageBox.Show(BeamerAppUtils.GetResourceString("ERROR_SAVING"), BeamerAppUtils.GetResourceString("ERROR_SAVING_CAPTION"));
            }
        }
    }
}
