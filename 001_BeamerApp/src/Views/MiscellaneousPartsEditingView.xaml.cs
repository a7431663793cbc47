/*
 * Window owned by the main application window, closable through IView, which forwards to
 * Window.Close.
 */
using System.Windows;

using BeamerApp.ViewModels;

namespace BeamerApp.Views;

public partial class MiscellaneousPartsEditingView : Window, IView
{
	public MiscellaneousPartsEditingView()
	{
		InitializeComponent();
		Owner = App.BeamerappMainWindow;
	}
	void IView.Close() => Close();
}
