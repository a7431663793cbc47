/*
 * Serves as the base view model for a slide element, holding its ID, bounds, stacking order,
 * colours, border and visibility rule. Most setters store the value, mark the element as changed
 * by the user when it is selected, then raise a change notification, so edits made while selected
 * all feed one shared flag. Subclasses supply cloning, image listing and icon handling. They may
 * also override the content accessors and the resync hook.
 */
using System;
using System.Collections.Generic;
using BeamerApp.Core;
using Newtonsoft.Json;

namespace BeamerApp.Plugin.Core
{
    public abstract class Container : ViewModel
    {
        /// <summary>
        /// Elements start visible, and VisibilityReversed below also starts true.
        /// </summary>
        private bool _visible = true;
        public bool TextModelContainer { get; set; }
        public bool TextChanged { get; set; }
        private bool _mainContentContainer;
        public bool MainContentContainer
        {
            get { return _mainContentContainer; }
            set
            {
                _mainContentContainer = value;
                OnPropertyChanged("MainContentContainer", true);
            }
        }

        /// <summary>
        /// A plain auto-property, so assigning an ID raises no change notification.
        /// </summary>
        public Guid ID { get; set; }
        private int _width;
        private int _height;
        private int _x;
        private int _y;
        private int _z;
        /// <summary>
        /// Width, Height, X, Y, Z, ModelContainer, MainContentContainer, BorderColorAsString,
        /// BorderThickness and VisibilityExpression call the OnPropertyChanged overload with true
        /// as second argument. Selected, Visible, BackgroundColorAsString, VisibilityReversed and
        /// ContainerTypeID use the one-argument form.
        /// </summary>
        public int Width
        {
            get { return _width; }
            set
            {
                _width = value;
                // Only a selected element counts as user-changed. Setting bounds while it is not
                // selected leaves ChangedByUser as it was, since nothing here sets it back to
                // false.
                if (Selected)
                {
                    ChangedByUser = true;
                }

                OnPropertyChanged("Width", true);
            }
        }

        public int Height
        {
            get { return _height; }
            set
            {
                _height = value;
                if (Selected)
                {
                    ChangedByUser = true;
                }

                OnPropertyChanged("Height", true);
            }
        }
        public int X
        {
            get { return _x; }
            set
            {
                _x = value;
                if (Selected)
                {
                    ChangedByUser = true;
                }

                OnPropertyChanged("X", true);
            }
        }
        public int Y
        {
            get { return _y; }
            set
            {
                _y = value;
                if (Selected)
                {
                    ChangedByUser = true;
                }

                OnPropertyChanged("Y", true);
            }
        }

        public int Z
        {
            get { return _z; }
            set
            {
                _z = value;
                if (Selected)
                {
                    ChangedByUser = true;
                }

                OnPropertyChanged("Z", true);
            }
        }

        private bool _modelContainer;

        public bool ModelContainer
        {
            get { return _modelContainer; }
            set
            {
                _modelContainer = value;
                OnPropertyChanged("ModelContainer", true);
            }
        }

        private bool _visibilityReversed = true;
        private bool _selected;

        /// <summary>
        /// Selection is left out of JSON, so a deserialized element starts unselected.
        /// </summary>
        [JsonIgnore]
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                OnPropertyChanged("Selected");
            }
        }

        private string _backgroundColorAsString;

        public string BackgroundColorAsString
        {
            get { return _backgroundColorAsString; }
            set
            {
                _backgroundColorAsString = value;
                if (Selected)
                {
                    ChangedByUser = true;
                }

                OnPropertyChanged("BackgroundColorAsString");
            }
        }

        private string _borderColorAsString;

        public string BorderColorAsString
        {
            get { return _borderColorAsString; }
            set
            {
                _borderColorAsString = value;
                if (Selected)
                {
                    ChangedByUser = true;
                }

                OnPropertyChanged("BorderColorAsString", true);
            }
        }

        private int _borderThickness;

        public int BorderThickness
        {
            get { return _borderThickness; }
            set
            {
                _borderThickness = value;
                if (Selected)
                {
                    ChangedByUser = true;
                }

                OnPropertyChanged("BorderThickness", true);
            }
        }

        /// <summary>
        /// Does nothing by default, so an element whose subclass does not override it is left
        /// unchanged.
        /// </summary>
        public virtual void ResyncWithModelContainer(Container modelContainer)
        {

        }

        /// <summary>
        /// Visible neither checks selection nor sets ChangedByUser, unlike VisibilityReversed and
        /// VisibilityExpression.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                OnPropertyChanged("Visible");
            }
        }

        public bool VisibilityReversed
        {
            get { return _visibilityReversed; }
            set
            {
                _visibilityReversed = value;
                if (Selected)
                {
                    ChangedByUser = true;
                }

                OnPropertyChanged("VisibilityReversed");
            }
        }

        private string _visibilityExpression;

        public string VisibilityExpression
        {
            get { return _visibilityExpression; }
            set
            {
                _visibilityExpression = value;
                if (Selected)
                {
                    ChangedByUser = true;
                }

                OnPropertyChanged("VisibilityExpression", true);
            }
        }

        /// <summary>
        /// The four content accessors throw NotImplementedException here, so callers must use them
        /// only on subclasses that override them.
        /// </summary>
        public virtual string GetOriginalContent()
        {
            throw new NotImplementedException();
        }

        public virtual void SetOriginalContent(string value)
        {
            throw new NotImplementedException();
        }

        private Guid _containerTypeID;
        /// <summary>
        /// Changing the type ID does not mark the element as user-changed.
        /// </summary>
        public Guid ContainerTypeID
        {
            get { return _containerTypeID; }
            set
            {
                _containerTypeID = value;
                OnPropertyChanged("ContainerTypeID");
            }
        }

        public bool IsInModelDesign { get; set; }
        /// <summary>
        /// Every concrete subclass must implement these three members.
        /// </summary>
        public abstract IEnumerable<Guid> GetUsedImages();

        public abstract Container Clone();
        public abstract void SetIcon(Guid iconId);

        /// <summary>
        /// Set to true by the setters above while Selected is true. Nothing in this class resets
        /// it.
        /// </summary>
        public bool ChangedByUser { get; set; }

        public virtual string GetContent()
        {
            throw new NotImplementedException();
        }

        public virtual void SetContent(string newContent)
        {
            throw new NotImplementedException();
        }

        public virtual string GetContentExpression()
        {
            throw new NotImplementedException();
        }
    }
}
