/*
 * Gives wizard pages a shared base. It stores the wizard passed to InitializePage for subclasses
 * to use when exporting, keeps a per-page variable map, and supplies do-nothing defaults for
 * navigation and export. Pages built on it report themselves as non-settings pages.
 */
using System;
using System.Collections.Generic;
using BeamerApp.Core;

namespace BeamerApp.Plugin.Core.Wizard
{
    public abstract class WizardPage : ViewModel, IWizardPage
    {
        public string Tag { get; set; } = "";

        /// <summary>
        /// Guid.Empty until UseIcon is called; GetUsedIcon returns it.
        /// </summary>
        private Guid _icon = Guid.Empty;

        public WizardPage()
        {
            AddedVariables = new Dictionary<string, string>();
        }

        public bool IsDefaultPage
        {
            get;
            set;
        }

        protected IWizard _currentWizard;

        public Dictionary<string, string> AddedVariables
        {
            get;
            set;
        }

        /// <summary>
        /// Overrides must call this, or _currentWizard stays null for their export methods.
        /// </summary>
        public virtual void InitializePage(IWizard currentWizard)
        {
            _currentWizard = currentWizard;
        }

        public abstract bool CanGoToNext();

        public virtual void GoToNextPage()
        {

        }

        public virtual void WizardPageToSlides()
        {
        }

        public virtual WizardPageType GetDefaultPageType()
        {
            return WizardPageType.Custom;
        }

        public void UseIcon(Guid guid)
        {
            _icon = guid;
        }

        public Guid GetUsedIcon()
        {
            return _icon;
        }

        public bool IsSettingsPage()
        {
            return false;
        }

        /// <summary>
        /// Adds or overwrites, so a repeated name keeps only its last value.
        /// </summary>
        public void AddVariable(string variableName, string value)
        {
            if (AddedVariables.ContainsKey(variableName))
            {
                AddedVariables[variableName] = value;
            }
            else
            {
                AddedVariables.Add(variableName, value);
            }
        }

        public abstract string Name { get; set; }
        public abstract IWizardPageView GetPageView();
    }
}
