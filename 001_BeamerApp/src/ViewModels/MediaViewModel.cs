using BeamerApp.Core;
using BeamerApp.Entities;
using System.IO;

namespace BeamerApp.ViewModels
{
    /// <summary>
    /// Media files of a presentation, kept in the Media folder beside the program.
    /// </summary>
    public class MediaViewModel : BeamerAppViewModel
    {
        public void AddPowerPoint(string file, string fullPath, Presentation presentation)
        {
            var folder = Path.Combine(BeamerAppUtils.GetStartUpFolder(), "Media");
            Directory.CreateDirectory(folder);
            var target = Path.Combine(folder, file);
            File.Copy(fullPath, target, true);
            presentation.Slides.Add(new PowerpointSlide { File = file, FullPath = target, PartGroup = file });
        }
    }
}
