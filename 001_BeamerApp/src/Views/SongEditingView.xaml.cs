/*
 * Window owned by the main application window; IView.Close forwards to Window.Close.
 */
using System.Windows;

using BeamerApp.ViewModels;

namespace BeamerApp.Views;

public partial class SongEditingView : Window, IView
{
	public SongEditingView()
	{
		InitializeComponent();
		Owner = App.BeamerappMainWindow;
	}

	void IView.Close() => Close();
}
