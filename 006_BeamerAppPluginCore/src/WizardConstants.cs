/*
 * Holds fixed IDs for wizard settings. Pages look them up with GetSetting, parse the part IDs'
 * values as ints and read the time settings' values as text.
 */
using System;

namespace BeamerApp.Plugin.Core
{
    public class WizardConstants
    {
        public WizardConstants()
        {

        }
        public static Guid PreekOnderdeelID = new Guid("{02A48A4C-6C67-43D3-8CA7-7C392BBF1439}");
        public static Guid CollecteOnderdeelID = new Guid("BDAA28C9-EE11-4BC3-A8B7-A953B567F6D9");
        
        public static Guid OchtendDienstTijdInstelling = new Guid("{F589E262-7539-4E89-B04A-75CEFD687E1F}");
        public static Guid MiddagDienstTijdInstelling = new Guid("{41BC5E51-1729-4A16-87BC-A0A02A89F767}");

        
        public static Guid AgendaOnderdeelID = new Guid("D43DA956-25B3-4960-95C5-04FA5E376BA0");
    }
}
