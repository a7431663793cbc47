/*
 * Collects the service times for the agenda slide. When the page opens, it seeds three time fields
 * from wizard settings and sets a flag from a temp variable. On export it pads the times to one
 * width and hands them, with the service names, to the wizard as one church-specific part.
 * InitializePage must run before WizardPageToSlides, because the base call stores the wizard that
 * the export uses.
 */
using System;
using System.Collections.Generic;
using BeamerApp.Core;
using BeamerApp.Plugin.Core.Wizard;

namespace BeamerApp.Plugin.Core
{
    public class AgendaPage : WizardPage
    {

        /// <summary>
        /// Initializes a new instance of the AgendaPage class.
        /// </summary>
        public AgendaPage()
        {
            
        }
        
        /// <summary>
        /// Set only by the view. InitializePage leaves it untouched, and unlike the time properties
        /// it raises no change notification.
        /// </summary>
        public string VolgendeWeekOchtendDienst { get; set; }
        private string _volgendeWeekOchtendDienstTijd;

        public string VolgendeWeekOchtendDienstTijd
        {
            get { return _volgendeWeekOchtendDienstTijd; }
            set
            {
                _volgendeWeekOchtendDienstTijd = value;
                OnPropertyChanged("VolgendeWeekOchtendDienstTijd");
            }
        }
        public string MiddagDienst { get; set; }

        private string _middagDienstTijd;
        public string MiddagDienstTijd
        {
            get { return _middagDienstTijd; }
            set
            {
                _middagDienstTijd = value;
                OnPropertyChanged("MiddagDienstTijd");
            }
        }
        public string VolgendeWeekMiddagDienst { get; set; }
        private string _volgendeWeekMiddagDienstTijd;

        public string VolgendeWeekMiddagDienstTijd
        {
            get { return _volgendeWeekMiddagDienstTijd; }
            set
            {
                _volgendeWeekMiddagDienstTijd = value;
                OnPropertyChanged("VolgendeWeekMiddagDienstTijd");
            }
        }


        private bool _erIsEenMiddagDienst;

        public bool ErIsEenMiddagDienst
        {
            get { return _erIsEenMiddagDienst; }
            set
            {
                _erIsEenMiddagDienst = value;
                OnPropertyChanged("ErIsEenMiddagDienst");
            }
        }

        public override string Name { get { return "Agenda"; } set { } }

        public override bool CanGoToNext()
        {
            return true;
        }

        public override IWizardPageView GetPageView()
        {
            return new AgendaPageView();
        }

        public override void InitializePage(IWizard currentWizard)
        {
            try
            {
                // The flag is the negation of the parsed temp variable, so "True" yields false and
                // "False" yields true. bool.Parse throws on null or other text, which jumps to the
                // catch and skips the three settings below.
                ErIsEenMiddagDienst = !bool.Parse(currentWizard.GetTempVariable("IsMiddagDienst"));

                VolgendeWeekOchtendDienstTijd = currentWizard.GetSetting(WizardConstants.OchtendDienstTijdInstelling).Value.ToString();

                // Both afternoon times start from the same setting, and the current one can then
                // be edited apart from next week's.
                VolgendeWeekMiddagDienstTijd = currentWizard.GetSetting(WizardConstants.MiddagDienstTijdInstelling).Value.ToString();
                MiddagDienstTijd = currentWizard.GetSetting(WizardConstants.MiddagDienstTijdInstelling).Value.ToString();
            }
            catch (Exception ex)
            {
                BeamerAppUtils.LogException(ex, "WIZARD", "BEAMERAPP", ErrorType.Critical);
            }
            // Runs after the try, so the wizard reference is stored even when reading the settings
            // failed.
            base.InitializePage(currentWizard);
        }

        public override void WizardPageToSlides()
        {
            // Pads all three times with trailing spaces to the longest one. For example, "10:00",
            // "9:30" and "15:00" give width 5, and "9:30" becomes "9:30 ". The properties
            // themselves change, and each added space raises a change notification.
            int length = VolgendeWeekOchtendDienstTijd.Length;

            if (length < MiddagDienstTijd.Length)
                length = MiddagDienstTijd.Length;
            if (length < VolgendeWeekMiddagDienstTijd.Length)
                length = VolgendeWeekMiddagDienstTijd.Length;

            while (MiddagDienstTijd.Length < length)
                MiddagDienstTijd += " ";
            while (VolgendeWeekOchtendDienstTijd.Length < length)
                VolgendeWeekOchtendDienstTijd += " ";
            while (VolgendeWeekMiddagDienstTijd.Length < length)
                VolgendeWeekMiddagDienstTijd += " ";

            // The agenda setting's value must parse as an int or int.Parse throws. The keys are
            // the names the part receives, and IsMiddag is sent as "True" or "False".
            _currentWizard.AddChurchSpecific(int.Parse(_currentWizard.GetSetting(WizardConstants.AgendaOnderdeelID).Value.ToString()), new Dictionary<string, string>() {
            { "MiddagDS", MiddagDienst },
            { "MiddagDT", MiddagDienstTijd },
            { "VWOchtendDS", VolgendeWeekOchtendDienst },
            { "VWOchtendDT", VolgendeWeekOchtendDienstTijd },
            { "IsMiddag", ErIsEenMiddagDienst.ToString() },
            { "VWMiddagDT", VolgendeWeekMiddagDienstTijd },
            { "VWMiddagDS", VolgendeWeekMiddagDienst }
        });

            
        }

    }
}
