/*
 * Code-behind for the slide editor's sidebar and ribbon, with a DataContext that must be a
 * PresentationEditingViewModel. The cut and copy handlers write the selected slides to the
 * clipboard twice: as type-tagged JSON under the custom format "SelectedDias", and as RTF built
 * from the slides' main content. Cut and delete then remove the selected slides from
 * MainViewModel.Presentation.Slides. Paste reads the JSON back and inserts the slides relative to
 * ActiveSlide.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using BeamerApp.ViewModels;
using BeamerApp.Entities;
using Newtonsoft.Json;
using BeamerApp.Core;
using BeamerApp.Controls;

namespace BeamerApp.Views
{
    /// <summary>
    /// Interaction logic for PresentationEditingView.xaml
    /// </summary>
    public partial class PresentationEditingView : System.Windows.Controls.UserControl
    {
        public PresentationEditingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Finds the ribbon's first visual child and, if it is a Grid, sets the height of its top
        /// row to zero to hide that row.
        /// </summary>
        private void Ribbon_Loaded(object sender, RoutedEventArgs e)
        {
            var grid = VisualTreeHelper.GetChild((DependencyObject)sender, 0) as Grid;
            if (grid != null)
                grid.RowDefinitions[0].Height = new GridLength(0);
        }

        /// <summary>
        /// Setting Handled stops other handlers from overriding the always-on state of the command.
        /// </summary>
        private void canPaste(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void canCut(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        public PresentationEditingViewModel ViewModel { get {return (PresentationEditingViewModel)DataContext; } }

        /// <summary>
        /// Copies the selection the same way RightClickCopyCmdExecuted does, then removes the
        /// selected slides. Copying has to come first, because removing slides empties
        /// SelectedItems.
        /// </summary>
        private void CutHandler(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                System.Collections.IList lijst = sideBarLb.SelectedItems;
                if (lijst != null)
                {

                    string rtfString = "";
                    List<Slide> slides = new List<Slide>();
                    // The loop walks the presentation rather than the selection, so clipboard
                    // order follows the slide order and not the order in which the slides were
                    // clicked.
                    foreach (Slide slide in ((PresentationEditingViewModel)DataContext).MainViewModel.Presentation.Slides)
                    {
                        if (lijst.Contains(slide))
                        {
                            rtfString += string.Concat(slide.Containers.Where(b => b.MainContentContainer).Select(b => b.GetContent()));
                            slides.Add(slide);
                        }
                    }
                    // TypeNameHandling.Objects writes each object's type, so pasteHandler, which
                    // uses the same setting, gets the concrete slide and container types back.
                    string str2 = JsonConvert.SerializeObject(slides, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });

                    DataObject obj = new DataObject();
                    obj.SetData("SelectedDias", str2, true);
                    obj.SetData(DataFormats.Rtf, rtfString, true);
                    // Passing true keeps the data on the clipboard after the application exits.
                    Clipboard.SetDataObject(obj, true);
                }
                e.Handled = true;
                // Each removal also drops the slide from SelectedItems, which shrinks lijst; the
                // loop ends when the selection is empty.
                while (lijst.Count > 0)
                {
                    ((PresentationEditingViewModel)DataContext).MainViewModel.Presentation.Slides.Remove((Slide)lijst[0]);
                }
            }
            catch (Exception ex)
            {
                BeamerAppUtils.LogException(ex, "CUT", "BEAMERAPP");
            }
            e.Handled = true;
        }

        /// <summary>
        /// Unlike the other CanExecute handlers, this one leaves Handled unset.
        /// </summary>
        private void canVerwijderen(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }


        private void VerwijderenHandler(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                // The delete only runs when the pointer is over the element that raised the
                // command.
                if ((sender as UIElement).IsMouseOver)
                {
                    System.Collections.IList lijst = sideBarLb.SelectedItems;
                    while (lijst.Count > 0)
                    {
                        ((PresentationEditingViewModel)DataContext).MainViewModel.Presentation.Slides.Remove((Slide)lijst[0]);
                    }
                    e.Handled = true;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Inserts the pasted slides after ActiveSlide when one is set, and otherwise places them
        /// by using the list's Count. For example, with slides A,B,C, B active, and X,Y pasted: X
        /// goes to index 2 and Y to index 3, giving A,B,X,Y,C, and Y becomes active.
        /// </summary>
        private void pasteHandler(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
           // Only data written by the cut or copy handlers is accepted; plain RTF on the clipboard
           // is ignored here.
           if (Clipboard.ContainsData("SelectedDias")){
                String data = (String)Clipboard.GetData("SelectedDias");
                List<Slide> deserializedSlides = null;
                try
                {
                    deserializedSlides = JsonConvert.DeserializeObject<List<Slide>>(data, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
                    if (((PresentationEditingViewModel)DataContext).ActiveSlide != null)
                    {
                        // The index of ActiveSlide is looked up again on each pass, and the +i
                        // offset places each slide after the ones already inserted.
                        for (int i = 0; i < deserializedSlides.Count; i++)
                            ((PresentationEditingViewModel)DataContext).MainViewModel.Presentation.Slides.Insert(((PresentationEditingViewModel)DataContext).MainViewModel.Presentation.Slides.IndexOf(((PresentationEditingViewModel)DataContext).ActiveSlide) + 1 + i, deserializedSlides[i]);
                        if (deserializedSlides.Count >= 1)
                            ((PresentationEditingViewModel)DataContext).ActiveSlide = deserializedSlides[deserializedSlides.Count - 1];
                    }
                    else if (((PresentationEditingViewModel)DataContext).MainViewModel.Presentation.Slides.Count == 0)
                    {
                        for (int i = 0; i < deserializedSlides.Count; i++)
                            ((PresentationEditingViewModel)DataContext).MainViewModel.Presentation.Slides.Insert(i, deserializedSlides[i]);
                        if (deserializedSlides.Count >= 1)
                            ((PresentationEditingViewModel)DataContext).ActiveSlide = deserializedSlides[deserializedSlides.Count - 1];
                    }
                    else
                    {
                        for (int i = 0; i < deserializedSlides.Count; i++)
                            ((PresentationEditingViewModel)DataContext).MainViewModel.Presentation.Slides.Insert(((PresentationEditingViewModel)DataContext).MainViewModel.Presentation.Slides.Count + i, deserializedSlides[i]);
                        if (deserializedSlides.Count >= 1)
                            ((PresentationEditingViewModel)DataContext).ActiveSlide = deserializedSlides[deserializedSlides.Count - 1];
                    }
                }
                catch (Exception)
                {

                }
            }
            e.Handled = true;
        }

        private void RightClickCopyCmdCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// Same clipboard output as CutHandler, but no slides are removed.
        /// </summary>
        private void RightClickCopyCmdExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            System.Collections.IList lijst = sideBarLb.SelectedItems;
            if (lijst != null)
            {
                string rtfString = "";
                    List<Slide> slides = new List<Slide>();
                    foreach (Slide slide in ((PresentationEditingViewModel)DataContext).MainViewModel.Presentation.Slides)
                    {
                        if (lijst.Contains(slide))
                        {
                            rtfString += string.Concat(slide.Containers.Where(b => b.MainContentContainer).Select(b => b.GetContent()));
                            slides.Add(slide);
                        }
                    }
                    string str2 = JsonConvert.SerializeObject(slides, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });

                    DataObject obj = new DataObject();
                    obj.SetData("SelectedDias", str2, true);
                    obj.SetData(DataFormats.Rtf, rtfString, true);
                    Clipboard.SetDataObject(obj, true);
                }
            e.Handled = true;
        }
    }
}
