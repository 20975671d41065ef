/*
 * Checks what starting the editor through Program.Main leaves set: the window title, a Hindi UI
 * culture, the dictionary file name and the Hindi character sets. It then checks that a settings
 * file without a Language line still gives Hindi.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace RichTextEditor.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own Editor and its own
        /// user folder.
        /// </summary>
        private Editor editor = new Editor();

        [Fact]
        public void StartLoadsHindiSettingsAndOpensTheMainWindow()
        {
            string title = null;
            editor.Run(main =>
            {
                title = main.Text;
                Assert.NotNull(main.getSpellCheker());
            });
            Assert.Equal("RichText Editor", title);
            Assert.Equal("hi", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("hi.dic", Program.dictionaryFileName);
            Assert.Contains('क', Program.consonants);
            Assert.Contains('ा', Program.vowels);
            Assert.Contains('।', Program.punctuationMarks);
            Assert.Contains('१', Program.specialChars);
            Assert.NotEmpty(Program.separators);
        }

        [Fact]
        public void StartWithoutLanguageKeyFallsBackToHindi()
        {
            // The working folder becomes a copy holding hi.dic and a lekhani.ini with every
            // Language= line removed.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "lekhani.ini"), File.ReadAllLines("lekhani.ini").Where(l => !l.StartsWith("Language=")));
            File.Copy("hi.dic", Path.Combine(folder, "hi.dic"));
            Environment.CurrentDirectory = folder;
            // Clearing the culture and the file name first means the asserts after Run pass only
            // if the start set them again.
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
            Program.dictionaryFileName = null;

            editor.Run(main => Assert.NotNull(main.getSpellCheker()));

            Assert.Equal("hi", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("hi.dic", Program.dictionaryFileName);
        }
    }
}
