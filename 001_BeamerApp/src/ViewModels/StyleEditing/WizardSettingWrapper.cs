/*
 * Converts a WizardSetting's stored Value to and from the object an editor binds to, depending on
 * SettingType. A MiscellaneousPart setting stores a part ID and is shown as the matching
 * ChurchSpecificPartWrapper from MainViewModel's PartsSource. An Icon setting stores a string and
 * is shown as a Guid, and any other type passes its value through unchanged.
 */
using BeamerApp.Core.API.Models;
using BeamerApp.Entities;
using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.ViewModels;
using System;
using System.Linq;

namespace BeamerApp.ViewModels.StyleEditing
{
    class WizardSettingWrapper
    {
        MainViewModel _mainviewmodel;
        public WizardSettingWrapper(WizardSetting _setting, MainViewModel mainviewmodel)
        {
            Setting = _setting;
            _mainviewmodel = mainviewmodel;
        }

        public WizardSetting Setting
        {
            get;
            set;
        }

        public object Value
        {
            get
            {
                
                if (this.Setting.SettingType == Plugin.Core.Wizard.SettingType.MiscellaneousPart)
                {
                    // Picks the wrapper whose Part.ID equals the stored value converted to int, or
                    // null when no part matches.
                    return _mainviewmodel.MiscellaneousPartsViewModel.PartsSource.Where(b => Convert.ToInt32(Setting.Value) == b.Part.ID).FirstOrDefault();
                }
                else if (this.Setting.SettingType == Plugin.Core.Wizard.SettingType.Icon)
                {
                    if (this.Setting.Value == null)
                    {
                        return null;
                    }
                    // new Guid throws a FormatException if the stored text is not in a Guid
                    // format.
                    return new Guid(this.Setting.Value.ToString());
                }
                else
                {
                    return this.Setting.Value;
                }
            }
            set
            {
                
                if (Setting.SettingType == Plugin.Core.Wizard.SettingType.MiscellaneousPart)
                {
                    Setting.Value = (value as ChurchSpecificPartWrapper).Part.ID;
                }
                else if (Setting.SettingType == Plugin.Core.Wizard.SettingType.Icon)
                {
                    // Stores the Guid's text form so the getter can parse it back.
                    Setting.Value = value.ToString();
                }
                else
                {
                    Setting.Value = value;
                }
            }
        }
    }
}
