/*
 * Drives each job of the Spell Check dialog on real Hindi text. Check puts the caret at 0, clicks
 * the menu item and returns the open dialog, or null when the dialog closed itself. Click, Word
 * and Suggestions reach the dialog's private controls by field name. Message boxes are closed by
 * Editor and compared afterwards.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RichTextEditor.Tests
{
    /// <summary>
    /// Each job of the Spell Check dialog, driven as a user does: text in the editor, the caret at
    /// its start, the menu item, then the dialog's buttons.
    /// </summary>
    public class SpellCheckDialogTests
    {
        /// <summary>
        /// This is the text of the box shown when no misspelled word remains.
        /// </summary>
        private const string Done = "Spell Check Done !!";
        private Editor editor = new Editor();

        private static frmSpellCheck Check(frmMain main)
        {
            main.rtbDoc.SelectionStart = 0;
            ((ToolStripMenuItem)Editor.Field(main, "spellCheckToolStripMenuItem")).PerformClick();
            // This returns null when the dialog disposed itself because nothing was misspelled.
            return main.OwnedForms.OfType<frmSpellCheck>().SingleOrDefault(f => !f.IsDisposed);
        }

        private static void Click(frmSpellCheck dialog, string button)
        {
            ((Button)Editor.Field(dialog, button)).PerformClick();
        }

        private static string Word(frmSpellCheck dialog)
        {
            return ((TextBox)Editor.Field(dialog, "txtWord")).Text;
        }

        private static ListBox Suggestions(frmSpellCheck dialog)
        {
            return (ListBox)Editor.Field(dialog, "listBox1");
        }

        [Fact]
        public void SpellCheckSelectsTheFirstMisspelledWordAndCompletesOnCorrectText()
        {
            editor.Run(main =>
            {
                // 'भारत' and 'है' are known, so the first stop is 'भारक' at index 8: four chars
                // and a space, then two chars and a space.
                main.rtbDoc.Text = "भारत है भारक";
                frmSpellCheck dialog = Check(main);
                Assert.Equal("भारक", Word(dialog));
                Assert.Equal("भारक", main.rtbDoc.SelectedText);
                Assert.Equal(8, main.rtbDoc.SelectionStart);
                Assert.Contains("भारत", Suggestions(dialog).Items.Cast<string>());
                dialog.Dispose();

                main.rtbDoc.Text = "भारत है";
                // With only known words the dialog closes at once, so Done appears exactly once
                // over both checks.
                Assert.Null(Check(main));
            });
            Assert.Equal(new[] { Done }, editor.Messages);
        }

        [Fact]
        public void IgnoreGoesOnToTheNextMisspelledWordThenCompletes()
        {
            editor.Run(main =>
            {
                main.rtbDoc.Text = "कखग है भारक";
                frmSpellCheck dialog = Check(main);
                // The first Ignore moves from 'कखग' to 'भारक'. The second finds nothing more and
                // closes the dialog.
                Click(dialog, "ignore");
                Assert.Equal("भारक", Word(dialog));
                Click(dialog, "ignore");
                Assert.True(dialog.IsDisposed);
            });
            Assert.Equal(new[] { Done }, editor.Messages);
        }

        [Fact]
        public void IgnoreAllSkipsLaterOccurrencesUntilANewCheck()
        {
            editor.Run(main =>
            {
                main.rtbDoc.Text = "कखग है कखग भारक";
                frmSpellCheck dialog = Check(main);
                Click(dialog, "btnIgnoreAll");
                Assert.Equal("भारक", Word(dialog));
                // Index 11 is past 'कखग', 'है' and the second 'कखग' with their spaces
                // (3+1+2+1+3+1), so Ignore All skipped the repeat.
                Assert.Equal(11, main.rtbDoc.SelectionStart);
                dialog.Dispose();
                // A new check no longer ignores 'कखग'.
                Assert.Equal("कखग", Word(Check(main)));
            });
        }

        [Fact]
        public void ReplaceWritesTheChosenSuggestionAndAsksForOneWhenNoneIsChosen()
        {
            editor.Run(main =>
            {
                main.rtbDoc.Text = "भारक है ठठठ";
                frmSpellCheck dialog = Check(main);
                // With no suggestion selected, Replace only shows 'Please select a word' and stays
                // on 'भारक'.
                Click(dialog, "replace");
                Suggestions(dialog).SelectedItem = "भारत";
                Click(dialog, "replace");
                Assert.Equal("भारत है ठठठ", main.rtbDoc.Text);
                Assert.Equal("ठठठ", Word(dialog));
                // 'ठठठ' has no suggestions, so Replace shows 'No suggestions'.
                Click(dialog, "replace");
            });
            Assert.Equal(new[] { "Please select a word", "No suggestions" }, editor.Messages);
        }

        [Fact]
        public void ReplaceAllReplacesEveryWholeOccurrenceOnceWithASuggestionThatHoldsTheWord()
        {
            editor.Run(main =>
            {
                // Only the whole words 'भार' change. The 'भारत' already present contains 'भार' but
                // does not become 'भारतत'.
                main.rtbDoc.Text = "भार है भारत और भार";
                frmSpellCheck dialog = Check(main);
                Suggestions(dialog).SelectedItem = "भारत";
                Click(dialog, "btnReplaceAll");
                Assert.Equal("भारत है भारत और भारत", main.rtbDoc.Text);
            });
            Assert.Equal(new[] { Done }, editor.Messages);
        }

        [Fact]
        public void AddToDictionaryKeepsTheWordKnownInLaterChecksAndAfterARestart()
        {
            editor.Run(main =>
            {
                main.rtbDoc.Text = "कखग है कखग भारक";
                frmSpellCheck dialog = Check(main);
                // After the word is added, 'कखग' is skipped at its second occurrence, in a later
                // check, and after a restart.
                Click(dialog, "addtodictionary");
                Assert.Equal("भारक", Word(dialog));
                dialog.Dispose();
                Assert.Equal("भारक", Word(Check(main)));
            });
            // The second Run restarts the program with the same user folder, so the word can only
            // come from the saved user file.
            editor.Run(main =>
            {
                main.rtbDoc.Text = "कखग भारक";
                Assert.Equal("भारक", Word(Check(main)));
            });
        }

        [Fact]
        public void CancelClosesTheDialogAndLeavesTheText()
        {
            editor.Run(main =>
            {
                main.rtbDoc.Text = "भारक है";
                frmSpellCheck dialog = Check(main);
                Click(dialog, "btnCancel");
                Assert.True(dialog.IsDisposed);
                Assert.Equal("भारक है", main.rtbDoc.Text);
            });
            // Cancel shows no message box.
            Assert.Empty(editor.Messages);
        }
    }
}
