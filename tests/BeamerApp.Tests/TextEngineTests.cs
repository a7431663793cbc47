/*
 * Tests bracket expressions on slides, where [Name] reads a slide variable and [Func(a;b)] calls a
 * function with semicolon-separated arguments, evaluating nested brackets first.
 * Slide.ExecuteExpressionsAndVariables evaluates text against a presentation and a TextEngine,
 * optionally in RTF mode. Other tests cover container expressions, the presentation JSON round
 * trip, creating slides from a SlideModel, and change notification through
 * ViewModel.FileChangedListener. NewSlide and With build everything in memory, so no server or
 * collection is involved.
 */
using BeamerApp.Core;
using BeamerApp.Core.Listeners;
using BeamerApp.Entities;
using BeamerApp.Plugin.Core.Wizard;
using BeamerApp.Utils;
using System.Collections.ObjectModel;
using Xunit;

namespace BeamerApp.Tests
{
    /// <summary>
    /// The slide expressions, the text engine and the presentation file format.
    /// </summary>
    public class TextEngineTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own engine.
        /// </summary>
        readonly TextEngine _engine = new TextEngine();

        /// <summary>
        /// Variables are added in argument order; later tests depend on that order only through the
        /// names they use.
        /// </summary>
        static Slide NewSlide(string partGroup, params (string Key, string Value)[] variables)
        {
            var slide = new Slide { PartGroup = partGroup };
            foreach (var (key, value) in variables)
                slide.Variables.Add(key, value);
            return slide;
        }

        static Presentation With(params Slide[] slides)
        {
            return new Presentation { Slides = new ObservableCollection<Slide>(slides) };
        }

        [Fact]
        public void Als_With_IsLaatsteDiaVanOnderdeel_Tells_The_Last_Slide_Of_A_Part()
        {
            var first = NewSlide("Zegen");
            var last = NewSlide("Zegen");
            var presentation = With(first, last, NewSlide("Agenda"));
            const string expression = "[Als([IsLaatsteDiaVanOnderdeel()];laatste;niet)]";

            // Both slides share PartGroup "Zegen"; only the one followed by another group counts
            // as the last slide of its part.
            Assert.Equal("laatste", last.ExecuteExpressionsAndVariables(expression, presentation, _engine, false));
            Assert.Equal("niet", first.ExecuteExpressionsAndVariables(expression, presentation, _engine, false));
        }

        [Fact]
        public void Variables_Are_Evaluated_Themselves_And_A_Missing_One_Is_Empty()
        {
            var slide = NewSlide("Preek", ("Thema", "Genade"), ("Titel", "Thema: [Thema]"));
            var presentation = With(slide);

            // [Titel] expands to "Thema: [Thema]", which is evaluated in turn to "Thema: Genade",
            // while the unknown [Onbekend] becomes empty.
            Assert.Equal("Preek over Thema: Genade.", slide.ExecuteExpressionsAndVariables("Preek over [Titel].[Onbekend]", presentation, _engine, false));
            // A bracket that is never closed stays as literal text.
            Assert.Equal("[open", slide.ExecuteExpressionsAndVariables("[open", presentation, _engine, false));
        }

        [Fact]
        public void Rtf_Escapes_Variable_Values_But_Not_The_Text_Around_Them()
        {
            var slide = NewSlide("Lied", ("Tekst", "a{b}\\c\nvolgende é"));
            var result = slide.ExecuteExpressionsAndVariables("{\\b [Tekst]}", With(slide), _engine, true);
            Assert.Equal("{\\b a\\{b\\}\\\\c\\line volgende \\u233?}", result);
        }

        [Fact]
        public void Function_Arguments_Are_Counted_And_Extra_Ones_Passed_On()
        {
            var slide = NewSlide("Collecte", ("Heeft", "True"), ("Tweede", "Zending"));
            var presentation = With(slide);

            // Als given fewer arguments than it needs yields empty text instead of a result.
            Assert.Equal("", slide.ExecuteExpressionsAndVariables("[Als(true;ja)]", presentation, _engine, false));
            // Arguments that are variables are evaluated before the function runs.
            Assert.Equal("Zending", slide.ExecuteExpressionsAndVariables("[IfTrue([Heeft];[Tweede])]", presentation, _engine, false));
            // The only slide in the presentation counts as the last slide of its part, so the
            // inverted result is "false".
            Assert.Equal("false", slide.ExecuteExpressionsAndVariables("[ResultaatOmkeren([IsLaatsteDiaVanOnderdeel()])]", presentation, _engine, false));
            // An unknown function name yields empty text.
            Assert.Equal("", slide.ExecuteExpressionsAndVariables("[BestaatNiet(1)]", presentation, _engine, false));
        }

        [Fact]
        public void Functions_With_A_TextEngine_Property_Get_The_Engine()
        {
            var current = NewSlide("Gebed");
            var next = NewSlide("Agenda", ("Naam", "[Dag] agenda"), ("Dag", "zondag"));
            var presentation = With(current, next);

            // The value "[Dag] agenda" is read from the next slide and evaluated there, so [Dag]
            // takes that slide's "zondag".
            Assert.Equal("zondag agenda", current.ExecuteExpressionsAndVariables("[NextSlideVariableComponent(Naam)]", presentation, _engine, false));
        }

        [Fact]
        public void AlleLiturgieOnderdelen_Lists_Each_Part_Once_By_Type()
        {
            var lied1 = NewSlide("Ps 1", ("LiturgieAanduiding", "Psalm 1"), ("DiaType", "Lied"));
            var lied2 = NewSlide("Ps 1", ("LiturgieAanduiding", "Psalm 1"), ("DiaType", "Lied"));
            var lezing = NewSlide("Joh 3", ("LiturgieAanduiding", "Johannes 3"), ("DiaType", "Bijbel"));
            var zegen = NewSlide("Zegen", ("LiturgieAanduiding", "Zegen"));
            var presentation = With(lied1, lied2, lezing, zegen);

            // Consecutive slides with the same LiturgieAanduiding are listed once, and entries are
            // joined with \line even outside RTF mode. The third flag admits the Zegen slide,
            // which has no DiaType.
            Assert.Equal("Psalm 1\\line Johannes 3\\line Zegen", zegen.ExecuteExpressionsAndVariables("[AlleLiturgieOnderdelen(true;true;true)]", presentation, _engine, false));
            // With only the first flag set, only the Lied part is listed.
            Assert.Equal("Psalm 1", zegen.ExecuteExpressionsAndVariables("[AlleLiturgieOnderdelen(true;false;false)]", presentation, _engine, false));
            // Called from the Zegen slide, this function stops before that slide's own part.
            Assert.Equal("Psalm 1\\line Johannes 3", zegen.ExecuteExpressionsAndVariables("[AlGeweesteLiturgieOnderdelen(true;true;true;false)]", presentation, _engine, false));
        }

        [Fact]
        public void ExecuteContainerExpressions_Sets_Content_And_Visibility()
        {
            var slide = NewSlide("Collecte", ("EersteCollecte", "Kerk"), ("HeeftTweede", "false"));
            var text = new TextContainer { Text = "[EersteCollecte]" };
            var shownWhenTrue = new TextContainer { Text = "x", VisibilityExpression = "[HeeftTweede]", VisibilityReversed = true };
            var shownWhenNotTrue = new ImageContainer { VisibilityExpression = "[HeeftTweede]", VisibilityReversed = false, Visible = false };
            slide.Containers.Add(text);
            slide.Containers.Add(shownWhenTrue);
            slide.Containers.Add(shownWhenNotTrue);

            // With HeeftTweede set to "false", the reversed container ends up hidden, and the
            // non-reversed one ends up visible even though it started with Visible false.
            slide.ExecuteContainerExpressions(With(slide), _engine);

            Assert.Equal("Kerk", text.GetContent());
            Assert.False(shownWhenTrue.Visible);
            Assert.True(shownWhenNotTrue.Visible);
        }

        [Fact]
        public void A_Presentation_File_Keeps_Slides_Containers_And_Settings()
        {
            var slide = new FileSlide { File = "film.mp4", PartGroup = "Film" };
            slide.Variables.Add("DiaType", "Overig");
            slide.Containers.Add(new TextContainer { Text = "[DiaType]", X = 10, MainContentContainer = true });
            slide.Containers.Add(new ImageContainer { ImageID = Guid.NewGuid(), IsIconContainer = true });
            var presentation = With(slide);
            presentation.WizardSettings.Add(new WizardSetting(SettingType.Bool) { ID = Guid.NewGuid(), Value = true });
            presentation.LatestSelectedBible = 3;

            // The JSON round trip must restore derived types such as FileSlide, TextContainer and
            // ImageContainer, along with variables, wizard setting values and LatestSelectedBible.
            var loaded = Presentation.FromJson(presentation.ToJson());

            var loadedSlide = Assert.IsType<FileSlide>(Assert.Single(loaded.Slides));
            Assert.Equal("film.mp4", loadedSlide.File);
            Assert.Equal("Overig", loadedSlide.Variables["DiaType"]);
            Assert.Equal(10, Assert.IsType<TextContainer>(loadedSlide.Containers[0]).X);
            Assert.True(Assert.IsType<ImageContainer>(loadedSlide.Containers[1]).IsIconContainer);
            Assert.True((bool)loaded.WizardSettings[0].Value);
            Assert.Equal(3, loaded.LatestSelectedBible);
        }

        [Fact]
        public void A_Slide_From_A_Model_Gets_Copies_Of_Its_Containers_And_Only_Icon_Containers_Take_The_Icon()
        {
            var model = new SlideModel { BackgroundID = Guid.NewGuid() };
            model.Containers.Add(new TextContainer { Text = "[Tekst]" });
            model.Containers.Add(new ImageContainer { IsIconContainer = true });
            model.Containers.Add(new ImageContainer());

            // CreateSlide copies the model's background and gives the slide its own container
            // copies, so the edits below leave the model as it was.
            var slide = model.CreateSlide();
            var icon = Guid.NewGuid();
            foreach (var container in slide.Containers)
                container.SetIcon(icon);
            slide.Containers[0].SetOriginalContent("ander");

            Assert.Equal(model.BackgroundID, slide.BackgroundID);
            Assert.Equal("[Tekst]", model.Containers[0].GetOriginalContent());
            Assert.Equal(icon, ((ImageContainer)slide.Containers[1]).ImageID);
            Assert.Equal(Guid.Empty, ((ImageContainer)slide.Containers[2]).ImageID);
            Assert.Equal(Guid.Empty, ((ImageContainer)model.Containers[1]).ImageID);
        }
    
        /// <summary>
        /// Counts FileChanging calls.
        /// </summary>
        class CountingListener : IFileChangedListener
        {
            public int Count;
            public void FileChanging() => Count++;
        }

        [Fact]
        public void Changes_To_A_Presentation_Tell_The_File_Changed_Listener()
        {
            var listener = new CountingListener();
            // The listener is static, so it is reset in finally to keep it from counting changes
            // made in other tests.
            ViewModel.FileChangedListener = listener;
            try
            {
                var container = new TextContainer();
                container.X = 5;
                new Slide().BackgroundID = Guid.NewGuid();
                // Setting X on a container and BackgroundID on a slide each notify once, and
                // creating them does not.
                Assert.Equal(2, listener.Count);
                // Selecting a container does not count as a change to the file.
                container.Selected = true;
                Assert.Equal(2, listener.Count);
            }
            finally
            {
                ViewModel.FileChangedListener = null;
            }
        }
    }
}
