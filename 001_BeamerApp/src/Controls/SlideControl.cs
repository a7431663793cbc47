/*
 * Renders a Slide onto a fixed 1024x768 black canvas inside a uniformly stretching Viewbox, so all
 * drawing uses slide coordinates. Setting Slide moves the PropertyChanged and CollectionChanged
 * subscriptions from the old slide and its containers to the new one, then redraws. Setting
 * LibraryImages only redraws. Each redraw clears the canvas and rebuilds it in order: the
 * background image, the file name for file slides, then one Border per visible container in Z
 * order, holding an image or read-only rich text. Image IDs are looked up in LibraryImages, so an
 * image appears only once that list holds it.
 */
using BeamerApp.Entities;
using BeamerApp.Plugin.Core;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BeamerApp.Controls
{
    /// <summary>
    /// Draws a slide: its background image and its containers, placed on a fixed canvas that is
    /// scaled to fit.
    /// </summary>
    public class SlideControl : UserControl
    {
        public const int CanvasWidth = 1024;
        public const int CanvasHeight = 768;

        /// <summary>
        /// The change callback gets both the old and the new value, so Attach can unsubscribe from
        /// the slide being replaced; otherwise the old slide would keep triggering redraws.
        /// </summary>
        public static readonly DependencyProperty SlideProperty = DependencyProperty.Register(
            "Slide", typeof(Slide), typeof(SlideControl), new PropertyMetadata(null, (d, e) => ((SlideControl)d).Attach(e.OldValue as Slide, e.NewValue as Slide)));

        public static readonly DependencyProperty LibraryImagesProperty = DependencyProperty.Register(
            "LibraryImages", typeof(IEnumerable<LibraryImage>), typeof(SlideControl), new PropertyMetadata(null, (d, e) => ((SlideControl)d).Draw()));

        /// <summary>
        /// ClipToBounds hides any part of a container placed outside the 1024x768 area.
        /// </summary>
        private readonly Canvas _canvas = new Canvas { Width = CanvasWidth, Height = CanvasHeight, Background = Brushes.Black, ClipToBounds = true };

        public SlideControl()
        {
            Content = new Viewbox { Child = _canvas, Stretch = Stretch.Uniform };
        }

        public Slide Slide
        {
            get { return (Slide)GetValue(SlideProperty); }
            set { SetValue(SlideProperty, value); }
        }

        public IEnumerable<LibraryImage> LibraryImages
        {
            get { return (IEnumerable<LibraryImage>)GetValue(LibraryImagesProperty); }
            set { SetValue(LibraryImagesProperty, value); }
        }

        /// <summary>
        /// Keeps the subscriptions on exactly the shown slide and its containers; the slide and
        /// each container share the same Changed handler.
        /// </summary>
        private void Attach(Slide oldSlide, Slide newSlide)
        {
            if (oldSlide != null)
            {
                oldSlide.PropertyChanged -= Changed;
                oldSlide.Containers.CollectionChanged -= ContainersChanged;
                foreach (var container in oldSlide.Containers)
                    container.PropertyChanged -= Changed;
            }
            if (newSlide != null)
            {
                newSlide.PropertyChanged += Changed;
                newSlide.Containers.CollectionChanged += ContainersChanged;
                foreach (var container in newSlide.Containers)
                    container.PropertyChanged += Changed;
            }
            Draw();
        }

        /// <summary>
        /// Subscribes containers added later and unsubscribes removed ones. OldItems and NewItems
        /// are null for some collection actions, hence the empty fallback.
        /// </summary>
        private void ContainersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var container in e.OldItems?.OfType<Container>() ?? Enumerable.Empty<Container>())
                container.PropertyChanged -= Changed;
            foreach (var container in e.NewItems?.OfType<Container>() ?? Enumerable.Empty<Container>())
                container.PropertyChanged += Changed;
            Draw();
        }

        private void Changed(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The redraw is queued on the dispatcher rather than run at once, so a change raised
            // on another thread is still drawn on the control's thread.
            Dispatcher.BeginInvoke(new Action(Draw));
        }

        private void Draw()
        {
            // Everything is rebuilt from scratch on each call, so a null slide leaves an empty
            // black canvas.
            _canvas.Children.Clear();
            if (Slide == null)
            {
                return;
            }
            // The background is added first so it sits beneath the containers.
            var background = Image(Slide.BackgroundID);
            if (background != null)
            {
                _canvas.Children.Add(new Image { Source = background, Width = CanvasWidth, Height = CanvasHeight, Stretch = Stretch.Fill });
            }
            if (Slide is FileSlide file)
            {
                _canvas.Children.Add(new TextBlock { Text = file.File, Foreground = Brushes.White, FontSize = 40, Margin = new Thickness(40) });
            }
            // Hidden containers are skipped. Sorting by Z adds lower layers first, and SetZIndex
            // below keeps the same order.
            foreach (var container in Slide.Containers.Where(c => c.Visible).OrderBy(c => c.Z))
            {
                // Negative sizes are clamped to zero because WPF rejects a negative Width or
                // Height.
                var border = new Border
                {
                    Width = Math.Max(0, container.Width),
                    Height = Math.Max(0, container.Height),
                    BorderThickness = new Thickness(container.BorderThickness),
                    BorderBrush = Brush(container.BorderColorAsString),
                    Background = Brush(container.BackgroundColorAsString),
                    Child = Element(container)
                };
                Canvas.SetLeft(border, container.X);
                Canvas.SetTop(border, container.Y);
                Panel.SetZIndex(border, container.Z);
                _canvas.Children.Add(border);
            }
        }

        /// <summary>
        /// Only image and text containers get content; any other container type is drawn as an
        /// empty Border with its colours.
        /// </summary>
        private UIElement Element(Container container)
        {
            if (container is ImageContainer imageContainer)
            {
                return new Image { Source = Image(imageContainer.ImageID), Stretch = Stretch.Uniform };
            }
            if (container is TextContainer textContainer)
            {
                var box = new RichTextBox { IsReadOnly = true, IsHitTestVisible = false, Background = Brushes.Transparent, BorderThickness = new Thickness(0), Foreground = Brushes.White };
                var content = textContainer.GetContent() ?? string.Empty;
                var range = new TextRange(box.Document.ContentStart, box.Document.ContentEnd);
                // Content that starts with {\rtf is loaded as RTF and falls back to plain text if
                // loading throws ArgumentException. Any other content is shown as plain text.
                if (content.StartsWith(@"{\rtf"))
                {
                    try
                    {
                        // RTF escapes non-ASCII characters itself, as TextEngine.EscapeRtf does,
                        // so UTF-8 bytes carry it unchanged.
                        range.Load(new MemoryStream(Encoding.UTF8.GetBytes(content)), DataFormats.Rtf);
                    }
                    catch (ArgumentException)
                    {
                        range.Text = content;
                    }
                }
                else
                {
                    range.Text = content;
                }
                return box;
            }
            return null;
        }

        private ImageSource Image(Guid id)
        {
            // Guid.Empty means "no image" and skips the lookup. An unknown ID, or no LibraryImages
            // at all, also gives null.
            var image = id == Guid.Empty ? null : LibraryImages?.FirstOrDefault(i => i.ID == id);
            return image?.Image == null ? null : (ImageSource)new Plugin.Core.Converters.ByteArrayToImageSource().Convert(image.Image, typeof(ImageSource), null, null);
        }

        /// <summary>
        /// Colour strings such as "#FF0000" or "Red" go through BrushConverter. Empty or
        /// unparseable text gives a transparent brush instead of an exception.
        /// </summary>
        private static Brush Brush(string color)
        {
            if (string.IsNullOrWhiteSpace(color))
            {
                return Brushes.Transparent;
            }
            try
            {
                return (Brush)new BrushConverter().ConvertFromString(color);
            }
            catch (FormatException)
            {
                return Brushes.Transparent;
            }
        }
    }
}
