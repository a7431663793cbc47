/*
 * Hosts a VLC video player in a presentation window and offers play, pause, toggle, stop, seek and
 * file-switch operations on it. The constructor must finish creating the player before any other
 * method runs, because each one goes through SourceProvider.MediaPlayer. Closing the window
 * reports back to the PresentationControlViewModel set as its DataContext.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using BeamerApp.Core;
using BeamerApp.ViewModels;
using Vlc.DotNet.Wpf;

namespace BeamerApp.Views
{
    /// <summary>
    /// Interaction logic for PresentationView.xaml
    /// </summary>
    public partial class PresentationView : Window, IPresentationView
    {
        public PresentationView()
        {
            InitializeComponent();

            // An IntPtr size of 4 bytes means a 32-bit process, so the x86 libvlc binaries are
            // loaded; otherwise the x64 ones are.
            var libDirectory = new DirectoryInfo(System.IO.Path.Combine(BeamerAppUtils.GetStartUpFolder(), "libvlc", IntPtr.Size == 4 ? "win-x86" : "win-x64"));
            string[] argumentss = new string[] { };

            this.vlcVideoControl.SourceProvider.CreatePlayer(libDirectory, argumentss);
        }

        internal void PlayVideo()
        {
            this.vlcVideoControl.SourceProvider.MediaPlayer.Play();
        }

        internal void PauseVideo()
        {
            // Pause is only issued while the player is playing.
            if (this.vlcVideoControl.SourceProvider.MediaPlayer.IsPlaying())
            {
                this.vlcVideoControl.SourceProvider.MediaPlayer.Pause();
            }
        }

        public void ChangeVideo(string path)
        {
            // Loads the given file and starts playing it at once.
            this.vlcVideoControl.SourceProvider.MediaPlayer.Play(new FileInfo(path));
        }

        public void PlayPauseVideo()
        {
            if (this.vlcVideoControl.SourceProvider.MediaPlayer.IsPlaying())
            {
                this.vlcVideoControl.SourceProvider.MediaPlayer.Pause();
            }
            else
            {
                this.vlcVideoControl.SourceProvider.MediaPlayer.Play();

            }
        }

        public void StopVideo()
        {
            // Rewinding Position to 0 leaves the video at its first frame, ready to start over on
            // the next Play.
            this.vlcVideoControl.SourceProvider.MediaPlayer.Pause();
            this.vlcVideoControl.SourceProvider.MediaPlayer.Position = 0f;
        }

        public VlcControl VideoControl
        {
            get
            {
                return this.vlcVideoControl;
            }
        }

        /// <summary>
        /// Uses an as-cast, so it expects the DataContext to be a PresentationControlViewModel.
        /// </summary>
        private void ucControl_Closed(object sender, System.EventArgs e)
        {
            (this.DataContext as PresentationControlViewModel).ClosePresentationScreen(false);
        }

        /// <summary>
        /// Position is a fraction of the media length, so 0.5 seeks to the midpoint.
        /// </summary>
        internal void SetVideoPosition(float value)
        {
            VideoControl.SourceProvider.MediaPlayer.Position = value;
        }
    }
}
