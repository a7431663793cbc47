/*
 * A text container keeps two strings: Text, the source with expressions, and Content, the
 * evaluated result that Slide.ExecuteContainerExpressions writes. The original-content and
 * expression accessors map to Text, and the content accessors map to Content. It clones itself
 * through the presentation's JSON copy.
 */
using BeamerApp.Plugin.Core;
using System;
using System.Collections.Generic;

namespace BeamerApp.Entities
{
    /// <summary>
    /// RTF text with expressions; Content holds the text as evaluated for this slide.
    /// </summary>
    public class TextContainer : Container
    {
        private string _text;
        private string _content;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                OnPropertyChanged("Text", true);
            }
        }

        public string Content
        {
            get { return _content; }
            set
            {
                _content = value;
                OnPropertyChanged("Content");
            }
        }

        public override string GetOriginalContent() => Text;
        public override void SetOriginalContent(string value) => Text = value;
        public override string GetContent() => Content;
        public override void SetContent(string newContent) => Content = newContent;
        public override string GetContentExpression() => Text;
        /// <summary>
        /// A text container holds no images, so it reports none.
        /// </summary>
        public override IEnumerable<Guid> GetUsedImages() => new Guid[0];
        public override Container Clone() => Presentation.Copy<Container>(this);

        /// <summary>
        /// Text containers have no icon, so the call does nothing.
        /// </summary>
        public override void SetIcon(Guid iconId)
        {
        }
    }
}
