/*
 * Window owned by the main application window; IView.Close forwards to Window.Close.
 */
using System.Windows;

using BeamerApp.ViewModels;

namespace BeamerApp.Views;

public partial class SongsDataMaintenance : Window, IView
{
	public SongsDataMaintenance()
	{
		InitializeComponent();
		Owner = App.BeamerappMainWindow;
	}
	void IView.Close() => Close();
}
