using BeamerApp.Core;
using BeamerApp.Plugin.Core;
using BeamerApp.Utils;
using System;
using System.Collections.ObjectModel;

namespace BeamerApp.Entities
{
    /// <summary>
    /// One slide: its variables, background, containers and the part it belongs to.
    /// </summary>
    public class Slide : ViewModel
    {
        private Guid _backgroundID;

        public Slide()
        {
            Variables = new VariablesCollection();
            Containers = new ObservableCollection<Container>();
        }

        public VariablesCollection Variables { get; set; }

        /// <summary>
        /// The name of the part this slide belongs to; the slides of one part share it.
        /// </summary>
        public string PartGroup { get; set; }

        public Guid BackgroundID
        {
            get { return _backgroundID; }
            set
            {
                _backgroundID = value;
                OnPropertyChanged("BackgroundID", true);
            }
        }

        public ObservableCollection<Container> Containers { get; set; }

        public string ExecuteExpressionsAndVariables(string text, Presentation presentation, TextEngine textEngine, bool rtf)
        {
            return textEngine.Execute(text, this, presentation, rtf);
        }

        /// <summary>
        /// Evaluates the text of every text container and every visibility expression.
        /// </summary>
        public void ExecuteContainerExpressions(Presentation presentation, TextEngine textEngine)
        {
            foreach (var container in Containers)
            {
                if (container is TextContainer textContainer)
                {
                    textContainer.SetContent(ExecuteExpressionsAndVariables(textContainer.GetOriginalContent(), presentation, textEngine, true));
                }
                if (!string.IsNullOrEmpty(container.VisibilityExpression))
                {
                    var result = ExecuteExpressionsAndVariables(container.VisibilityExpression, presentation, textEngine, false);
                    container.Visible = (result == "true") == container.VisibilityReversed;
                }
            }
        }
    }
}
