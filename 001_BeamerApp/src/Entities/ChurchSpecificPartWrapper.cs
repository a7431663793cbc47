/*
 * Turns a church-specific part's stored JSON into slides for the presentation. GenerateSlides
 * deserializes the part's slides and images, adds images missing from the presentation's library,
 * then sets per-slide variables and backgrounds. Both JSON strings are checked by EnsureKnownTypes
 * first, because deserialization honours $type names and foreign types must be rejected before any
 * object is created.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Models;
using BeamerApp.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BeamerApp.Entities
{
    public class ChurchSpecificPartWrapper : ViewModel
    {
        public ChurchSpecificPart Part { get; set; }

        public ChurchSpecificPartWrapper()
        {

        }

        public ChurchSpecificPartWrapper(ChurchSpecificPart part)
        {
            Part = part;
        }


        internal List<Slide> GenerateSlides(MainViewModel _mainViewModel, Dictionary<string, string> variables)
        {
            // The null is replaced on the part itself, so it stays an empty string afterwards.
            if (Part.SlidesJSON == null)
            {
                Part.SlidesJSON = String.Empty;
            }

            EnsureKnownTypes(Part.SlidesJSON);
            List<Slide> slides = JsonConvert.DeserializeObject<List<Slide>>(Part.SlidesJSON, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });

            if (slides == null)
            {
                slides = new List<Slide>();
            }

            if (Part.ImagesJSON == null)
            {
                Part.ImagesJSON = String.Empty;
            }


            EnsureKnownTypes(Part.ImagesJSON);
            List<LibraryImage> images = JsonConvert.DeserializeObject<List<LibraryImage>>(Part.ImagesJSON, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });

            if(images==null)
            {
                images = new List<LibraryImage>();
            }

            // Images are merged before the slide loop so the background check below can find
            // backgrounds supplied by this same part; an image whose ID is already present is
            // skipped, keeping IDs unique.
            foreach (var image in images)
            {
                if(_mainViewModel.Presentation.LibraryImages.Where(b => b.ID == image.ID).Count() == 0)
                {
                    _mainViewModel.Presentation.LibraryImages.Add(image);
                }
            }


            foreach (var slide in slides)
            {
               
                // A slide without a title variable gets the part's name; DiaType is set to
                // "Overig" only when the title was already present and DiaType is missing.
                if(!slide.Variables.ContainsKey("OnderdeelTitel"))
                {
                    slide.Variables.Add("OnderdeelTitel", Part.Name);
                } else
                {
                    if (!slide.Variables.ContainsKey( "DiaType"))
                    {
                        slide.Variables.Add(  "DiaType","Overig");
                    }
                }

                if (_mainViewModel.Presentation.LibraryImages.Where(b => b.ID == slide.BackgroundID).Count() == 0)
                {
                    slide.BackgroundID = _mainViewModel.Presentation.DefaultSlideModel.BackgroundID;
                }


                // Caller-supplied variables are applied last and overwrite same-named slide
                // variables; e.g. a slide with X=1 given variables X=2 ends with X=2.
                foreach (var item in variables)
                {
                    if (slide.Variables.ContainsKey(item.Key))
                    {
                        slide.Variables[item.Key] = item.Value;
                    } else
                    {
                        slide.Variables.Add(item);
                    }
                }
            }


            return slides;
        }

        private static void EnsureKnownTypes(string json)
        {
            if (String.IsNullOrWhiteSpace(json))
            {
                return;
            }

            var knownAssemblies = new HashSet<string?>
            {
                typeof(Slide).Assembly.GetName().Name,
                typeof(LibraryImage).Assembly.GetName().Name,
                typeof(ChurchSpecificPartWrapper).Assembly.GetName().Name
            };

            if (JToken.Parse(json) is not JContainer container)
            {
                return;
            }

            // Each $type must be a string "Type, Assembly" naming one of the three assemblies
            // above; e.g. "A.B, Other" throws, as do non-string values, names without an assembly
            // part and names containing '[' such as generic types.
            foreach (var property in container.Descendants().OfType<JProperty>().Where(p => p.Name == "$type"))
            {
                string typeName = property.Value.Type == JTokenType.String ? property.Value.ToString() : String.Empty;
                string[] parts = typeName.Split(',');
                if (typeName.Contains('[') || parts.Length < 2 || !knownAssemblies.Contains(parts[1].Trim()))
                {
                    throw new JsonSerializationException($"Type '{typeName}' is not allowed.");
                }
            }
        }
    }
}
