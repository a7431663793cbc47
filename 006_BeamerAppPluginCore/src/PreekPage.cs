/*
 * Lets the user choose between a PowerPoint file and the church-specific sermon part, and on
 * export passes the chosen one to the wizard. Picking a file through the command records its path
 * and a time-stamped name, then moves the wizard on.
 */
using System;
using System.IO;
using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.Core;

namespace BeamerApp.Plugin.Core
{
    public class PreekPage : WizardPage
    {
        private bool _usePowerpoint;
        private RelayCommand _addPowerpointCommand;
        private bool _themaOpDia;

        public PreekPage(bool _canSelectThema)
        {
            AddPowerpointCommand = new RelayCommand(AddPowerpoint);

            CanSelectThema = _canSelectThema;
        }

        public bool CanSelectThema { get; set; }

        private void AddPowerpoint(object obj)
        {
            var fd = new Microsoft.Win32.OpenFileDialog
            {
                Filter = "PowerPoint Presentaties|*.ppt;*.pptx|Alle bestanden|*.*",
                CheckFileExists = true
            };
            var showDialog = fd.ShowDialog();
            // Both flags are set before the dialog result is checked. Even a cancelled dialog
            // therefore switches the page to PowerPoint mode with the theme slide off.
            UsePowerpoint = true;

            ThemaOpDia = false;
            // HasValue holds for both OK and Cancel, so the File.Exists check is what stops a
            // cancelled dialog, whose FileName stays empty.
            if (showDialog.HasValue && System.IO.File.Exists(fd.FileName))
            {
                // Inserts an unpadded year, month, day, 12-hour hour, minute, second and
                // millisecond stamp between base name and extension. For example, preek.pptx
                // becomes "preek", then those digits, then ".pptx".
                File = System.IO.Path.GetFileNameWithoutExtension(fd.FileName) + DateTime.Now.ToString("yMdhmsfff") + Path.GetExtension(fd.FileName);
                FullPath = fd.FileName;
                // Needs _currentWizard, which InitializePage sets.
                _currentWizard.GoToNextPage();
            }
        }

        public string File { get; set; }
        public string FullPath { get; set; }

        public override string Name { get { return "Preek"; } set { } }

        public override bool CanGoToNext()
        {
            return true;
        }

        public override IWizardPageView GetPageView()
        {
            return new PreekSelecteren();
        }

        public bool UsePowerpoint
        {
            get { return _usePowerpoint; }
            set
            {
                _usePowerpoint = value;
                OnPropertyChanged("UsePowerpoint");
            }
        }

        public RelayCommand AddPowerpointCommand
        {
            get { return _addPowerpointCommand; }
            set
            {
                _addPowerpointCommand = value;
                OnPropertyChanged("AddPowerpointCommand");
            }
        }

        public bool ThemaOpDia
        {
            get { return _themaOpDia; }
            set
            {
                _themaOpDia = value;
                OnPropertyChanged("ThemaOpDia");
            }
        }

        public override void WizardPageToSlides()
        {
            // In PowerPoint mode only the file is added and the theme flag is ignored. Otherwise
            // the sermon setting must parse as an int, and Thema is read from the wizard's temp
            // variables.
            if (UsePowerpoint)
            {
                _currentWizard.AddPowerpointPresentation(File, FullPath);
                return;
            }
            _currentWizard.AddChurchSpecific(int.Parse(_currentWizard.GetSetting(WizardConstants.PreekOnderdeelID).Value.ToString()), new System.Collections.Generic.Dictionary<string, string>() {
            { "Thema", _currentWizard.GetTempVariable("Thema") },
            { "ShowThema", ThemaOpDia.ToString() }
        
        });
        }

    }
}
