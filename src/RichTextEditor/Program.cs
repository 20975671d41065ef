/*
 * Starts the editor: loads language settings from lekhani.ini into public static fields, sets the
 * UI culture, then runs the main form. The language code defaults to hi and prefixes every other
 * key in the Langugae section, so one setting selects the whole character set.
 */
#region Using directives

using System;
using System.Windows.Forms;

using ExtendedRichTextBox;

#endregion

namespace RichTextEditor
{
    internal static class Program
    {
        /// <summary>
        /// Holds the parser opened in Main; public and static, so it stays reachable after startup.
        /// </summary>
        public static Ini.IniParser theIniParser;
        /// <summary>
        /// Each array stays null when its key is missing, so readers must handle null.
        /// </summary>
        public static char[] punctuationMarks;
        public static char[] specialChars;
        public static char[] consonants;
        public static char[] vowels;
        public static char[] separators;
        public static string dictionaryFileName;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            theIniParser = new Ini.IniParser("lekhani.ini");
            string lang = theIniParser.GetSetting("Langugae", "Language");
            if (lang == null)
            {
                lang = "hi";
            }
            // Keys are the language code plus a suffix, e.g. lang hi reads hiDictionaryFileName;
            // this value is stored even when null.
            dictionaryFileName = theIniParser.GetSetting("Langugae", lang + "DictionaryFileName");
            string strPunctuationMarks = theIniParser.GetSetting("Langugae", lang + "PunctuationMarks");
            if (strPunctuationMarks != null)
            {
                punctuationMarks = strPunctuationMarks.ToCharArray();
            }
            string strSpecialChars= theIniParser.GetSetting("Langugae", lang + "specialChars");
            if (strSpecialChars != null)
            {
                specialChars = strSpecialChars.ToCharArray();
            }
            string strConsonants = theIniParser.GetSetting("Langugae", lang + "consonants");
            if (strConsonants != null)
            {
                consonants = strConsonants.ToCharArray();
            }
            string strVowels = theIniParser.GetSetting("Langugae", lang + "vowels");
            if (strVowels != null)
            {
                vowels = strVowels.ToCharArray();
            }
            string strSeparators = theIniParser.GetSetting("Langugae", lang + "separators");
            if (strSeparators != null)
            {
                separators = strSeparators.ToCharArray();
            }
            // An unrecognized culture name makes CultureInfo throw here, before any form opens.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
