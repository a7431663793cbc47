/*
 * Menu view models for binding: a MenuBar holds a header, an icon and an observable list of
 * MenuItem entries, and each MenuItem carries a header, a tooltip and an optional RelayCommand.
 * Every property setter raises OnPropertyChanged with the property's own name, so a bound view
 * refreshes whenever a value is replaced.
 */
using BeamerApp.Plugin.Core;
using System;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;

namespace BeamerApp.ViewModels.Menu
{
    public class MenuBar : BeamerAppViewModel
    {
        private string _header;
        private ObservableCollection<MenuItem> _menuItems;

        public MenuBar()
        {
            // MenuItems starts as an empty collection, so callers can add items to it without
            // creating it first.
            MenuItems = new ObservableCollection<MenuItem>();
        }

        public string Header
        {
            get
            {
                return _header;
            }
            set
            {
                _header = value;
                OnPropertyChanged("Header");
            }
        }

        /// <summary>
        /// Replacing the whole collection raises a change for MenuItems; adding to or removing from
        /// the existing collection is reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<MenuItem> MenuItems
        {
            get
            {
                return _menuItems;
            }
            set
            {
                _menuItems = value;
                OnPropertyChanged("MenuItems");
            }
        }

        private BitmapImage _icon;
        public BitmapImage Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                OnPropertyChanged("Icon");
            }
        }
    }

    public class MenuItem : BeamerAppViewModel
    {

        RelayCommand _command;
        public RelayCommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                _command = value;
                OnPropertyChanged("Command");
            }
        }

        private string _header;
        public string Header
        {
            get
            {
                return _header;
            }
            set
            {
                _header = value;
                OnPropertyChanged("Header");
            }
        }

        private string _toolTip;
        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
            set
            {
                _toolTip = value;
                OnPropertyChanged("ToolTip");
            }
        }

        /// <summary>
        /// Shorthand for an item with no can-execute check and no tooltip.
        /// </summary>
        public MenuItem(string header, Action<object> execute) : this(header, execute, null, null) { }

        public MenuItem(string header, Action<object> execute, Predicate<object> canExecute, string toolTip)
        {
            this.Header = header;
            this.ToolTip = toolTip;
            // With a null action no command is created, so Command stays null and the item has
            // nothing to run.
            if (execute != null)
            {
                Command = new RelayCommand(execute, canExecute);
            }
        }
    }
}
