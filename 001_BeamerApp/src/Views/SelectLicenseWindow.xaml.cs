/*
 * Lists the license files a caller passes in so the user can pick one, then reports the choice
 * through Result, NoLicenseFound and SelectedLicense once the window closes. Each file is loaded
 * up front, and only readable licenses are shown. Their paths are kept in a list that runs
 * parallel to the list box items, so the selected index maps straight to a file path.
 */
namespace BeamerApp.Views;
using BeamerApp.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

/// <summary>
/// Interaction logic for SelectLicenseWindow.xaml
/// </summary>
public partial class SelectLicenseWindow : Window
{
    /// <summary>
    /// Index-aligned with the display names bound to LicentiesLb.
    /// </summary>
    private List<string> licensePaths;
    public bool Result { get; set; }
    public bool NoLicenseFound { get; internal set; }
    public String SelectedLicense { get; internal set; }

    public SelectLicenseWindow(List<string> licensesFiles)
    {
        InitializeComponent();
        List<string> licenses = new List<string>(licensesFiles);
        List<string> licenseNames = new List<string>();
        licensePaths = new List<string>();
        for (int i = 0; i < licenses.Count; i++)
        {
            try
            {
                var path = licenses[i];
                License license = License.LoadLicense(licenses[i]);
                // For example, "C:\lic\abc.lic" whose Naam is "Foo" is shown as "abc(Foo)".
                licenses[i] = Path.GetFileNameWithoutExtension(licenses[i]) + "(" + license.Naam + ")";
                licensePaths.Add(path);
                licenseNames.Add(licenses[i]);
            }
            catch (Exception e)
            {
                BeamerAppUtils.LogException(e, "SELECT_LICENSE", "BEAMERAPP", ErrorType.Error);
                // After removing a failed entry, decrementing i makes the element that shifted
                // into this slot get checked next.
                licenses.RemoveAt(i);
                i--;
            }
        }

        // When no license loads, the window closes itself from the constructor and flags
        // NoLicenseFound.
        if (licenses.Count == 0)
        {
            this.Result = false;
            this.NoLicenseFound = true;
            this.Close();
        }

        this.LicentiesLb.ItemsSource = licenseNames;
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        if (LicentiesLb.SelectedIndex >= 0)
        {
            this.Result = true;
            // Works only because licensePaths and the displayed names share indices.
            this.SelectedLicense = licensePaths[LicentiesLb.SelectedIndex];
            this.Close();
        }
    }

    private void Button_Click_1(object sender, RoutedEventArgs e)
    {
        // Cancel clears NoLicenseFound, so the caller can tell a user cancel from an empty list.
        this.Result = false;
        this.NoLicenseFound = false;
        this.Close();
    }

    private void LicentiesLb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        // The guard ignores double-clicks that land where no item is selected.
        if (LicentiesLb.SelectedIndex >= 0)
        {
            this.Result = true;
            this.SelectedLicense = licensePaths[LicentiesLb.SelectedIndex];
            this.Close();
        }
    }
}
