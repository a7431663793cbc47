/*
 * Window owned by the main application window; IView.Close forwards to Window.Close.
 */
using System.Windows;

using BeamerApp.ViewModels;

namespace BeamerApp.Views;

public partial class BijbelBoekEditingView : Window, IView
{
	public BijbelBoekEditingView()
	{
		InitializeComponent();
		Owner = App.BeamerappMainWindow;
	}
	void IView.Close() => Close();
}
