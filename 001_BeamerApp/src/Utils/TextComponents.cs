/*
 * Provides text functions for the slide text engine. Each ITextFunction class turns an object[] of
 * parameters, the current slide and the presentation into a string, and reports a parameter count
 * through NeededParameters. Three liturgy functions share GetStringOfAlleOnderdelen and differ
 * only in the range of slides they pass it. Slides belong to parts through PartGroup, and the
 * next-part and last-slide functions compare the PartGroup of neighbouring slides. The last-slide
 * functions return the lowercase strings "true" and "false", the exact forms that ResultaatOmkeren
 * and Als compare against.
 */
using System;
using System.Linq;
using BeamerApp.Core;
using BeamerApp.Entities;
using System.Globalization;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace BeamerApp.Utils
{
    /// <summary>
    /// Lists the liturgy items of all parts that come before the current slide's part.
    /// </summary>
    class AlGeweesteLiturgieOnderdelen : ITextFunction
    {
        public TextEngine TextEngine { get; set; }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            // The parameters choose songs, Bible texts and other items, then whether to end with a
            // separator. Each must read "true" or "false" in any case, or bool.Parse throws.
            var alleLiederen = bool.Parse(parameters[0].ToString());
            var alleBijbelTeksten = bool.Parse(parameters[1].ToString());
            var alleOverigen = bool.Parse(parameters[2].ToString());
            var lastLine = bool.Parse(parameters[3].ToString());

            // The default separator is an RTF line break. A slide variable named
            // AlleOnderdelenRTFTussenStuk replaces it.
            var splitBetween = @"\line ";

            if (CurrentSlide.Variables.ContainsKey("AlleOnderdelenRTFTussenStuk"))
            {
                splitBetween = CurrentSlide.Variables["AlleOnderdelenRTFTussenStuk"];
            }

            // A slide that isn't in the presentation yields an empty string.
            int currentIndex = presentation.Slides.IndexOf(CurrentSlide);

            if (currentIndex < 0)
            {
                return string.Empty;
            }

            string currentIndexPartGroup = CurrentSlide.PartGroup;

            // Walks back past every slide of the current part. With groups A,A,B,B,C and the
            // current slide at index 3, the loop stops at index 1. Reaching -1 means there is no
            // earlier part, so the result is empty.
            while (presentation.Slides[currentIndex].PartGroup == currentIndexPartGroup)
            {
                currentIndex--;
                if (currentIndex < 0)
                {
                    return string.Empty;
                }
            }

            // stopAt is exclusive, hence the +1; in the example this collects indices 0 and 1.
            string result = AlleLiturgieOnderdelen.GetStringOfAlleOnderdelen(alleLiederen, alleBijbelTeksten, alleOverigen, 0, currentIndex + 1, presentation, splitBetween, this.TextEngine);

            if (lastLine)
            {
                // The separator is appended even when no item was found.
                result += splitBetween;
            }

            return result;
        }

        public int NeededParameters()
        {
            return 4;
        }
    }

    /// <summary>
    /// Lists the liturgy items of all parts that come after the current slide's part.
    /// </summary>
    class NogTeKomenLiturgieOnderdelen : ITextFunction
    {
        public TextEngine TextEngine { get; set; }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            var alleLiederen = bool.Parse(parameters[0].ToString());
            var alleBijbelTeksten = bool.Parse(parameters[1].ToString());
            var alleOverigen = bool.Parse(parameters[2].ToString());

            var splitBetween = @"\line ";

            if (CurrentSlide.Variables.ContainsKey("AlleOnderdelenRTFTussenStuk"))
            {
                splitBetween = CurrentSlide.Variables["AlleOnderdelenRTFTussenStuk"];
            }

            int currentIndex = presentation.Slides.IndexOf(CurrentSlide);

            if (currentIndex >= presentation.Slides.Count || currentIndex < 0)
            {
                return string.Empty;
            }

            string currentIndexPartGroup = CurrentSlide.PartGroup;

            // Walks forward past the current part. With groups A,A,B,B,C and the current slide at
            // index 1, it stops at index 2 and collects from there to the end. Running off the end
            // means there is no later part.
            while (presentation.Slides[currentIndex].PartGroup == currentIndexPartGroup)
            {
                currentIndex++;
                if (currentIndex >= presentation.Slides.Count)
                {
                    return string.Empty;
                }
            }

            return AlleLiturgieOnderdelen.GetStringOfAlleOnderdelen(alleLiederen, alleBijbelTeksten, alleOverigen, currentIndex, presentation.Slides.Count, presentation, splitBetween, this.TextEngine);
        }

        public int NeededParameters()
        {
            return 3;
        }
    }

    class AlleLiturgieOnderdelen : ITextFunction
    {
        public TextEngine TextEngine { get; set; }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            var alleLiederen = bool.Parse(parameters[0].ToString());
            var alleBijbelTeksten = bool.Parse(parameters[1].ToString());
            var alleOverigen = bool.Parse(parameters[2].ToString());

            var splitBetween = @"\line ";

            if (CurrentSlide.Variables.ContainsKey("AlleOnderdelenRTFTussenStuk"))
            {
                splitBetween = CurrentSlide.Variables["AlleOnderdelenRTFTussenStuk"];
            }

            // Covers every slide, wherever the current slide sits.
            return GetStringOfAlleOnderdelen(alleLiederen, alleBijbelTeksten, alleOverigen, 0 ,presentation.Slides.Count, presentation, splitBetween, this.TextEngine);
        }

        public int NeededParameters()
        {
            return 3;
        }

        /// <summary>
        /// Scans the slides in [startIndex, stopAt) and joins at most one item per part, filtered
        /// by type.
        /// </summary>
        public static string GetStringOfAlleOnderdelen(bool alleLiederen, bool alleBijbelTeksten, bool alleOverigen, int startIndex, int stopAt, Presentation presentation, string splitBetween, TextEngine TextEngine)
        {
            string prevResult = string.Empty;
            string result = string.Empty;
            string prevPartGroup = string.Empty;

            for (int currentIndex = startIndex; currentIndex < stopAt; currentIndex++)
            {
                if (presentation.Slides[currentIndex].Variables.ContainsKey("LiturgieAanduiding"))
                {
                    // Only the first slide carrying LiturgieAanduiding in each run of a PartGroup
                    // counts. prevPartGroup starts empty, so a leading slide whose PartGroup is ""
                    // is skipped.
                    if (presentation.Slides[currentIndex].PartGroup != prevPartGroup)
                    {
                        prevPartGroup = presentation.Slides[currentIndex].PartGroup;

                        // The variable is evaluated like slide text, so it may hold expressions of
                        // its own.
                        string currentResult = presentation.Slides[currentIndex].ExecuteExpressionsAndVariables(presentation.Slides[currentIndex].Variables["LiturgieAanduiding"], presentation, TextEngine, false);

                        // Drops an item equal to the previous evaluated one: two neighbouring
                        // parts that both evaluate to "Psalm 1" give one entry. A blank result
                        // still becomes prevResult.
                        if (prevResult != currentResult)
                        {
                            prevResult = currentResult;

                            if (!string.IsNullOrWhiteSpace(currentResult))
                            {
                                if (presentation.Slides[currentIndex].Variables.ContainsKey("DiaType"))
                                {
                                    string sliTyp = presentation.Slides[currentIndex].Variables["DiaType"];
                                    // DiaType must match exactly, so a slide with any other
                                    // DiaType value is never listed.
                                    if ((alleLiederen && sliTyp == "Lied") || (alleBijbelTeksten && sliTyp == "Bijbel") || (alleOverigen && sliTyp == "Overig"))
                                    {
                                        // Puts the separator only between items, never before the
                                        // first.
                                        if (!string.IsNullOrWhiteSpace(result))
                                        {
                                            result += splitBetween;
                                        }
                                        result += currentResult;
                                    }
                                }
                                else
                                {
                                    // A slide without DiaType is listed only when other items are
                                    // requested.
                                    if (alleOverigen)
                                    {
                                        if (!string.IsNullOrWhiteSpace(result))
                                        {
                                            result += splitBetween;
                                        }
                                        result += currentResult;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Returns the coming Sunday as Dutch text with the full month name. On a Sunday the loop
    /// doesn't run, so today's date is returned.
    /// </summary>
    class KomendeZondagTekst : ITextFunction
    {
        public TextEngine TextEngine { get; set; }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            var dt = DateTime.Now;
            while (dt.DayOfWeek != DayOfWeek.Sunday)
            {
                dt = dt.AddDays(1);
            }

            var ci = new CultureInfo("nl-NL");
            return dt.ToString("d MMMM yyyy", ci);
        }

        public int NeededParameters()
        {
            return 0;
        }
    }

    /// <summary>
    /// Evaluates a named variable of the slide directly after the current one.
    /// </summary>
    public class NextSlideVariableComponent : ITextFunction
    {
        public TextEngine textEngine { get; set; }

        public int NeededParameters()
        {
            return 1;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            // If CurrentSlide is absent, IndexOf gives -1 and the first slide is used. Past the
            // end, ElementAtOrDefault gives null.
            Slide nextSlide = presentation.Slides.ElementAtOrDefault(presentation.Slides.IndexOf(CurrentSlide) + 1);

            if (nextSlide == null)
                return string.Empty;

            if (parameters[0] is string && nextSlide.Variables.ContainsKey(parameters[0] as string))
            {
                // The variable's value is evaluated in the next slide's context, not returned raw.
                return nextSlide.ExecuteExpressionsAndVariables(nextSlide.Variables[parameters[0] as string], presentation, textEngine, false);
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Returns the second parameter when the first one's text is under 8 characters: "Lied 5" (6)
    /// passes, "Psalm 23" (8) does not.
    /// </summary>
    class AlsMinderDan8 : ITextFunction
    {
        public int NeededParameters()
        {
            return 1;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            // The length is taken through ToString, but the result is returned only when the first
            // parameter is itself a string.
            bool isMinder = parameters[0].ToString().Length < 8;

            if (parameters[0] is string && isMinder)
            {
                return parameters[1] as string;
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Returns "true" only when a following slide exists and starts another part. The final slide
    /// gives "false", unlike IsLaatsteDiaVanOnderdeel.
    /// </summary>
    class IsLaatsteDiaVanOnderdeelNietLaatsteDia : ITextFunction
    {
        public int NeededParameters()
        {
            return 0;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            Slide nextSlide = presentation.Slides.ElementAtOrDefault(presentation.Slides.IndexOf(CurrentSlide) + 1);

            if (nextSlide == null)
                return "false";

            if (nextSlide.PartGroup != CurrentSlide.PartGroup)
                return "true";

            return "false";
        }
    }

    /// <summary>
    /// Evaluates a named variable on the first slide of the next part.
    /// </summary>
    class NextPartVariableComponent : ITextFunction
    {
        public TextEngine textEngine { get; set; }

        public int NeededParameters()
        {
            return 1;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            // Takes the first slide after the current one, in list order, whose PartGroup differs.
            // Unlike NextPartNameComponent, a null PartGroup counts as different here.
            Slide firstSlideOfNextPart = presentation.Slides.Where(b => presentation.Slides.IndexOf(b) > presentation.Slides.IndexOf(CurrentSlide) 
            && b.PartGroup != CurrentSlide.PartGroup).OrderBy(b => presentation.Slides.IndexOf(b)).FirstOrDefault();

            if (firstSlideOfNextPart == null)
                return string.Empty;

            if (parameters[0] is string && firstSlideOfNextPart.Variables.ContainsKey(parameters[0] as string))
            {
                return firstSlideOfNextPart.ExecuteExpressionsAndVariables(firstSlideOfNextPart.Variables[parameters[0] as string], presentation, textEngine, false);
            }

            return string.Empty;
        }
    }

    public class NextPartNameComponent : ITextFunction
    {
        public int NeededParameters()
        {
            return 0;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            // SkipWhile starts the search at CurrentSlide, which fails the PartGroup test itself.
            // If CurrentSlide is absent, everything is skipped and the result is empty. Slides
            // with a null PartGroup are passed over.
            Slide firstSlideOfNextPart = presentation.Slides.SkipWhile(b => b != CurrentSlide).FirstOrDefault(b => b.PartGroup != CurrentSlide.PartGroup && b.PartGroup != null);

            if (firstSlideOfNextPart == null)
                return string.Empty;

            return firstSlideOfNextPart.PartGroup;
        }
    }

    /// <summary>
    /// Returns "true" for the last slide of a part, including the presentation's final slide.
    /// </summary>
    public class IsLaatsteDiaVanOnderdeel : ITextFunction
    {
        public int NeededParameters()
        {
            return 0;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            Slide nextSlide = presentation.Slides.ElementAtOrDefault(presentation.Slides.IndexOf(CurrentSlide) + 1);

            if (nextSlide == null || nextSlide.PartGroup != CurrentSlide.PartGroup)
                return "true";

            return "false";
        }
    }

    /// <summary>
    /// Returns its parameter unchanged when it is a string, otherwise an empty string.
    /// </summary>
    public class ShowTextComponent : ITextFunction
    {
        public int NeededParameters()
        {
            return 1;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            if (parameters[0] == null || !(parameters[0] is string))
                return string.Empty;

            return (string)parameters[0];
        }
    }

    /// <summary>
    /// Repeats the first parameter as many times as the second one says, one copy per line.
    /// </summary>
    public class TestComponent : ITextFunction
    {
        public int NeededParameters()
        {
            return 2;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            if (!(parameters[0] is string) || !(parameters[1] is string))
                return null;

            int length;

            // A non-numeric count gives null. A count of 0 or less gives an empty string.
            if (int.TryParse((string)parameters[1], out length))
            {
                string result = string.Empty;

                for (int i = 0; i < length; i++)
                {
                    result = result + (parameters[0]?.ToString() ?? null) + Environment.NewLine;
                }

                // Drops the trailing newline, so "a" with "3" becomes a, newline, a, newline, a.
                if (result.Length >= Environment.NewLine.Length)
                {
                    result = result.Remove(result.Length - Environment.NewLine.Length);
                }

                return result;
            }

            return null;
        }
    }

    /// <summary>
    /// Returns the second parameter when the first one parses as true.
    /// </summary>
    public class IfTrue : ITextFunction
    {
        public int NeededParameters()
        {
            return 1;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            // bool.TryParse accepts any case, such as "True", unlike the exact "true" that
            // ResultaatOmkeren and Als require.
            if (bool.TryParse(parameters[0].ToString(), out bool trueOpFalse))
            {
                if (parameters[1] is string && trueOpFalse)
                {
                    return parameters[1] as string;
                }

                return string.Empty;
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Swaps the lowercase strings "true" and "false". Anything else, including "True", gives an
    /// empty string.
    /// </summary>
    public class ResultaatOmkeren : ITextFunction
    {
        public int NeededParameters()
        {
            return 1;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            if(!(parameters[0] is string))
            {
                return string.Empty;
            }

            if ((parameters[0] as string) == "true")
            {
                return "false";
            }
            if ((parameters[0] as string) == "false")
            {
                return "true";
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Picks the second parameter for "true" and the third for "false". A non-string choice comes
    /// back as null through the as cast.
    /// </summary>
    public class Als : ITextFunction
    {
        public int NeededParameters()
        {
            return 3;
        }

        public string ExecuteComponent(object[] parameters, Slide CurrentSlide, Presentation presentation)
        {
            if (!(parameters[0] is string))
            {
                return string.Empty;
            }

            if ((parameters[0] as string) == "true")
            {
                return parameters[1] as string;
            }
            if ((parameters[0] as string) == "false")
            {
                return parameters[2] as string;
            }

            return string.Empty;
        }
    }
}
