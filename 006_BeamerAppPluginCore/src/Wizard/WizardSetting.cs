/*
 * Describes one wizard setting: an ID, a name, a type and an untyped value, which the pages read
 * through ToString.
 */
using System;
using Newtonsoft.Json;

namespace BeamerApp.Plugin.Core.Wizard
{
    public class WizardSetting
    {
        public WizardSetting()
        {
        }

        public WizardSetting(SettingType type)
        {
            SettingType = type;
        }

        /// <summary>
        /// Copies the four properties as they are. A reference-type Value is therefore shared with
        /// the source, not duplicated.
        /// </summary>
        public WizardSetting(WizardSetting toClone)
        {
            ID = toClone.ID;
            Name = toClone.Name;
            Value = toClone.Value;
            SettingType = toClone.SettingType;
        }

        public Guid ID { get; set; }

        public string Name { get; set; }

        public object Value { get; set; }

        public SettingType SettingType { get; set; }

        [JsonIgnore]
        public ISettingsProvider SettingsProvider { get; }
    }
}
