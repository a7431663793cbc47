/*
 * Window owned by the main application window; IView.Close forwards to Window.Close.
 */
using System.Windows;

using BeamerApp.ViewModels;

namespace BeamerApp.Views;

public partial class BibleDataMaintenance : Window, IView
{
	public BibleDataMaintenance()
	{
		InitializeComponent();

		Owner = App.BeamerappMainWindow;
	}

	void IView.Close() => Close();
}
