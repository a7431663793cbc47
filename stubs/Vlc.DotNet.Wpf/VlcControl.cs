// Stand-in for the Vlc.DotNet.Wpf video control, which is not served here: a plain WPF control
// with the members the program calls, handing playback on to WPF's own MediaElement.
using System;
using System.IO;
using System.Windows.Controls;

namespace Vlc.DotNet.Wpf
{
    public class VlcControl : UserControl
    {
        public VlcControl()
        {
            var element = new MediaElement { LoadedBehavior = MediaState.Manual, UnloadedBehavior = MediaState.Manual };
            Content = element;
            SourceProvider = new VlcSourceProvider(element);
        }

        public VlcSourceProvider SourceProvider { get; }
    }

    public class VlcSourceProvider
    {
        private readonly MediaElement _element;

        public VlcSourceProvider(MediaElement element)
        {
            _element = element;
        }

        public VlcMediaPlayer MediaPlayer { get; private set; }

        /// <summary>
        /// MediaElement needs no native library, so the folder and arguments are not used.
        /// </summary>
        public void CreatePlayer(DirectoryInfo libDirectory, string[] arguments)
        {
            MediaPlayer = new VlcMediaPlayer(_element);
        }
    }

    public class VlcMediaPlayer
    {
        private readonly MediaElement _element;
        private bool _playing;

        public VlcMediaPlayer(MediaElement element)
        {
            _element = element;
            _element.MediaEnded += (s, e) => _playing = false;
        }

        public void Play()
        {
            _element.Play();
            _playing = true;
        }

        public void Play(FileInfo file)
        {
            _element.Source = new Uri(file.FullName);
            Play();
        }

        public void Pause()
        {
            _element.Pause();
            _playing = false;
        }

        public bool IsPlaying()
        {
            return _playing;
        }

        /// <summary>
        /// The position as a fraction of the length, 0 to 1.
        /// </summary>
        public float Position
        {
            get
            {
                return _element.NaturalDuration.HasTimeSpan && _element.NaturalDuration.TimeSpan.Ticks > 0
                    ? (float)(_element.Position.Ticks / (double)_element.NaturalDuration.TimeSpan.Ticks)
                    : 0f;
            }
            set
            {
                if (_element.NaturalDuration.HasTimeSpan)
                    _element.Position = TimeSpan.FromTicks((long)(_element.NaturalDuration.TimeSpan.Ticks * (double)value));
                else
                    _element.Position = TimeSpan.Zero;
            }
        }
    }
}
