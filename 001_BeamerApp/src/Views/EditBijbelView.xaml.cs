/*
 * Window owned by the main application window; unlike its siblings, it does not implement IView.
 */
using System.Windows;

namespace BeamerApp.Views;

public partial class EditBijbelView : Window
{
	public EditBijbelView()
	{
		InitializeComponent();
		Owner = App.BeamerappMainWindow;
	}
}
