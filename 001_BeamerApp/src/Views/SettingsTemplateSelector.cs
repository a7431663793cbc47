/*
 * Picks a data template for each wizard setting according to its SettingType, choosing among four
 * templates assigned through properties.
 */
using System.Windows;
using System.Windows.Controls;

using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.ViewModels.StyleEditing;

namespace BeamerApp.Views;

internal class SettingsTemplateSelector : DataTemplateSelector
{
	/// <summary>
	/// Each template starts as null! and must be assigned, or null is returned for that setting
	/// type.
	/// </summary>
	public DataTemplate SelectChurchSpecificPart { get; set; } = null!;

	public DataTemplate BooleanSetting { get; set; } = null!;

	public DataTemplate IconSetting { get; set; } = null!;

	public DataTemplate StringSetting { get; set; } = null!;

	public override DataTemplate SelectTemplate(object item, DependencyObject container)
	{
		// The item must be a WizardSettingWrapper; any other item, or null, throws
		// NullReferenceException here.
		if ((item as WizardSettingWrapper)!.Setting.SettingType == SettingType.ChurchSpecific)
		{
			return SelectChurchSpecificPart;
		}
		else if ((item as WizardSettingWrapper)!.Setting.SettingType == SettingType.Boolean)
		{
			return BooleanSetting;
		}
		else if ((item as WizardSettingWrapper)!.Setting.SettingType == SettingType.Icon)
		{
			return IconSetting;
		}
		else if ((item as WizardSettingWrapper)!.Setting.SettingType == SettingType.String)
		{
			return StringSetting;
		}
		else
		{
			// Other setting types fall back to the base selector, which returns null.
			return base.SelectTemplate(item, container);
		}
	}
}
