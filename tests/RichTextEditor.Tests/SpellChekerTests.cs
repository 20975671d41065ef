/*
 * Tests SpellCheker directly on the instance the main window builds. Start runs the program only
 * to take that checker, which still answers after the window has closed.
 */
using System;
using System.IO;
using SpellCheck;
using Xunit;

namespace RichTextEditor.Tests
{
    public class SpellChekerTests
    {
        private Editor editor = new Editor();

        private SpellCheker Start()
        {
            SpellCheker checker = null;
            editor.Run(main => checker = main.getSpellCheker());
            return checker;
        }

        [Fact]
        public void DictionaryWordPassesAndMisspellingFails()
        {
            SpellCheker checker = Start();
            Assert.True(checker.checkWord("भारत"));
            Assert.False(checker.checkWord("भारक"));
        }

        /// <summary>
        /// Each case is one edit away from 'भारत': an added letter, two swapped letters, a changed
        /// letter and a dropped vowel sign.
        /// </summary>
        [Theory]
        [InlineData("भारतक")]
        [InlineData("भरात")]
        [InlineData("भारक")]
        [InlineData("भरत")]
        public void SuggestionsForOneEditHoldTheDictionaryWord(string misspelled)
        {
            Assert.Contains("भारत", Start().suggestWord(misspelled));
        }

        [Fact]
        public void AddedWordIsInTheUserFileAndKnownAfterARestart()
        {
            Start().addToDictionary("कखग");
            // The user folder is the fresh one set by Editor's constructor, so user.dic holds only
            // this one word.
            string userFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lekhani", "user.dic");
            Assert.Equal(new[] { "कखग" }, File.ReadAllLines(userFile));
            // The second Start builds a new dictionary, so the word can be known only by reading
            // it back from the file.
            Assert.True(Start().checkWord("कखग"));
        }

        [Fact]
        public void IgnoredWordPassesUntilTheIgnoreListIsCleared()
        {
            SpellCheker checker = Start();
            checker.ignoreWord("कखग");
            Assert.True(checker.checkWord("कखग"));
            checker.clearIgnoreList();
            Assert.False(checker.checkWord("कखग"));
        }
    }
}
