/*
 * Runs an interactive spell check of the main form's rich text box, scanning forward from the
 * caret one word at a time. getNextWord splits the text at separators, punctuation and special
 * characters. getNextMissSpelledWord passes each word to the checker, selects the first word it
 * rejects and moves the caret past the words it accepts. The button handlers act on that selection
 * and then call setNextMissSpelledWord to resume, so the editor's caret and selection carry the
 * scan position between calls. Reaching the end of the text shows the completion message and
 * disposes the form.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SpellCheck;
#endregion

namespace RichTextEditor
{
    public class frmSpellCheck : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button ignore;
        private System.Windows.Forms.Button btnIgnoreAll;
        private System.Windows.Forms.Button replace;
        private System.Windows.Forms.Button btnReplaceAll;
        private System.Windows.Forms.Button addtodictionary;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.TextBox txtWord;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Main form whose rtbDoc text is scanned and edited in place.
        /// </summary>
        private frmMain mMain;
        /// <summary>
        /// Checker taken from the main form; its ignore list is cleared each time this dialog is
        /// created.
        /// </summary>
        private SpellCheker theSpellCheker;
        private int currentCaratPosition;
        private int totalTextLength;
        /// <summary>
        /// Misspelled word now shown, or null once a scan found none. The ignore, ignore-all and
        /// add handlers use its start and length to decide where to resume.
        /// </summary>
        private Spellword selectedWord;
        /// <summary>
        /// Set when the scan reaches the end. The constructor then skips showing a form that was
        /// already disposed.
        /// </summary>
        private bool spellCheckComplete;

        /// <summary>
        /// Records the caret and text length, then starts the scan at the caret by looking for the
        /// first misspelled word.
        /// </summary>
        public void  initializeTokenizer()
        {
            currentCaratPosition = mMain.rtbDoc.SelectionStart;
            totalTextLength = mMain.rtbDoc.Text.Length;
            this.setNextMissSpelledWord(0);
        }

        /// <summary>
        /// Fetches the next misspelled word and shows it with its suggestions. An empty word means
        /// the scan ended, so selectedWord is cleared.
        /// </summary>
        public void setNextMissSpelledWord(int position)
        {
            Spellword missSpelledWord = getNextMissSpelledWord();
            if (!missSpelledWord.Word.Equals(""))
            {
                txtWord.Text = missSpelledWord.Word;
                this.addSuggestion(missSpelledWord.Word);
                this.selectedWord = missSpelledWord;
            }
            else
            {
                this.selectedWord =null;
            }
        }

        /// <summary>
        /// Order matters here. The checker must be fetched and its ignore list cleared before the
        /// first scan, and the controls must exist before initializeTokenizer writes to txtWord and
        /// listBox1.
        /// </summary>
        public frmSpellCheck(frmMain f)
        {
            mMain = f;
            theSpellCheker = f.getSpellCheker();
            theSpellCheker.clearIgnoreList();
            InitializeComponent();
            this.initializeTokenizer();
            // If the first scan already reached the end, getNextMissSpelledWord has disposed the
            // form, so it must not be shown.
            if (!spellCheckComplete)
            {
                this.Show(f);
            }
        }

        /// <summary>
        /// Disposing closes the dialog and leaves the editor's caret where the scan stopped.
        /// </summary>
        private void cancle_Click(object sender, System.EventArgs e)
        {
            this.Dispose(true);
        }

        private void frmSpellCheck_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Resumes one character past the current word, which skips the break that ended it. For a
        /// word starting at 10 with length 5, the caret goes to 16. Without a current word, it
        /// steps past txtWord's length from the caret instead.
        /// </summary>
        private void ignore_Click(object sender, System.EventArgs e)
        {
            int pos = mMain.rtbDoc.SelectionStart;
            if (selectedWord != null)
            {
                pos = selectedWord.StartPosition + selectedWord.Word.Length + 1;
            }
            else
            {
                pos = pos + this.txtWord.Text.Length + 1;
            }
            int length = mMain.rtbDoc.Text.Length;
            // A position at or past the end finishes the check: the caret is clamped to the end,
            // the completion message is shown and the form is disposed.
            if (pos >= length)
            {
                pos = length;
                mMain.rtbDoc.SelectionStart = pos;
                System.Windows.Forms.MessageBox.Show(message.spellcheckcompletemessage, message.spellcheck);
                this.spellCheckComplete = true;
                this.Dispose(true);
            }
            else
            {
                mMain.rtbDoc.SelectionStart = pos;
                setNextMissSpelledWord(0);
            }
        }

        /// <summary>
        /// Reads the caret fresh on each call rather than using the field of the same name. Leading
        /// break characters are skipped, then characters are collected up to the next break. For "
        /// cat, dog" with the caret at 0, the two spaces are skipped, StartPosition becomes 2, and
        /// "cat" is returned because the comma stops it.
        /// </summary>
        private Spellword getNextWord()
        {
            Spellword currentSpellWord = new Spellword();

            bool wordStart = false;
            char[] textDoc = mMain.rtbDoc.Text.ToCharArray();
            int currentCaratPosition = mMain.rtbDoc.SelectionStart;
            int textLength = textDoc.Length;
            // With the caret at the very end, a new Spellword is returned unchanged.
            if (textLength == currentCaratPosition)
            {
                return currentSpellWord;
            }
            else
            {
                string theword = "";
                for (int i = currentCaratPosition; i < textLength; i++)
                {
                    char c = textDoc[i];
                    //look for separator, then the start of some other word
                    if (isPunctuationMark(c) || isSeparator(c) || isSpecialChar(c))
                    {
                        if (!wordStart)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (!wordStart)
                        {
                            wordStart = true;
                            currentSpellWord.StartPosition = i;
                        }
                    }
                    theword = theword + c;
                }
                currentSpellWord.Word = theword;
                // Type becomes WORD only when at least one character was collected. Text made only
                // of break characters leaves the type a new Spellword starts with.
                if (currentSpellWord.Word.Length > 0)
                {
                    currentSpellWord.Type = Spellword.WORD;
                }
                return currentSpellWord;
            }
        }

        /// <summary>
        /// Linear search of Program.punctuationMarks; isSpecialChar below does the same over
        /// Program.specialChars.
        /// </summary>
        public bool isPunctuationMark(char mark)
        {
            bool status = false;

            for (int i = 0; i < Program.punctuationMarks.Length; i++)
            {
                if (Program.punctuationMarks[i] == mark)
                {
                    status = true;
                    break;
                }
            }
            return status;
        }

        public bool isSpecialChar(char mark)
        {
            bool status = false;

            for (int i = 0; i < Program.specialChars.Length; i++)
            {
                if (Program.specialChars[i] == mark)
                {
                    status = true;
                    break;
                }
            }
            return status;
        }

        /// <summary>
        /// Only newline, tab and space count as separators.
        /// </summary>
        private bool isSeparator(char mark)
        {
            return ((mark == '\n') || (mark == '\t') || (mark == ' '));
        }

        /// <summary>
        /// This is the same test getNextWord uses to end a word. Replace-all uses it to accept only
        /// whole-word matches.
        /// </summary>
        private bool isWordBreak(char mark)
        {
            return isPunctuationMark(mark) || isSeparator(mark) || isSpecialChar(mark);
        }

        // return the next missspelled word in the document
        private Spellword getNextMissSpelledWord()
        {
            // Stays empty unless a rejected word is found, which is how callers tell that the scan
            // ended.
            Spellword missSpelledWord=new Spellword();
            while (true)
            {
                Spellword word = getNextWord();
                // No words are left, so the check finishes: completion message, flag set, form
                // disposed.
                if (word.Type == Spellword.NOMOREWORD)
                {
                    System.Windows.Forms.MessageBox.Show(message.spellcheckcompletemessage, message.spellcheck);

                    this.spellCheckComplete = true;
                    this.Dispose(true);
                    break;
                }

                if (!(theSpellCheker.checkWord(word.Word)))
                {
                    // Selecting the rejected word shows the user where it is and lets
                    // replace_Click overwrite it through SelectedText.
                    mMain.rtbDoc.Select(word.StartPosition, word.Word.Length);
                    missSpelledWord = word; // 'theWord' is not a valid word
                    break;
                }
                // An accepted word moves the caret one past its end, so the next getNextWord call
                // starts after it. The loop goes on until a word is rejected or the text runs out.
                int pos = word.StartPosition + word.Word.Length + 1;
                int length = mMain.rtbDoc.Text.Length;
                if (pos >= length)
                {
                    pos = length;
                    mMain.rtbDoc.SelectionStart = pos;
                    this.spellCheckComplete = true;
                    System.Windows.Forms.MessageBox.Show(message.spellcheckcompletemessage, message.spellcheck);
                    this.Dispose(true);
                    break;
                }
                else
                {
                    mMain.rtbDoc.SelectionStart = pos;
                }
            }
            return missSpelledWord;
        }

        private void addSuggestion(string missSpelledWord)
        {
            // The list is rebuilt for each word and keeps the order the checker returns.
            string[] suggestWords = theSpellCheker.suggestWord(missSpelledWord);

            listBox1.Items.Clear();

            foreach (string suggestWord in suggestWords)
            {
                listBox1.Items.Add(suggestWord);
            }
        }

        /// <summary>
        /// Overwrites the editor's selection with the chosen suggestion; getNextMissSpelledWord
        /// left that selection on the misspelled word. The scan then resumes from the caret.
        /// </summary>
        private void replace_Click(object sender, System.EventArgs e)
        {
            if (this.listBox1.SelectedIndex != -1)
            {
                string replace = listBox1.SelectedItem.ToString();
                this.mMain.rtbDoc.SelectedText = replace;
                this.setNextMissSpelledWord(0);
            }
            else if (this.listBox1.Items.Count != 0)
            {
                // Suggestions exist but none is chosen. An empty list gets the no-suggestion
                // message instead.
                System.Windows.Forms.MessageBox.Show(message.selectaword, message.Error);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(message.nosuggestion, message.Error);
            }
        }

        /// <summary>
        /// Adds the shown word to the checker's dictionary, then resumes exactly as ignore_Click
        /// does. An empty txtWord only skips the adding step.
        /// </summary>
        private void addtodictionary_Click(object sender, System.EventArgs e)
        {
            if (this.txtWord.Text != null && this.txtWord.Text != "")
            {
                theSpellCheker.addToDictionary(this.txtWord.Text);
            }
            
            int pos = mMain.rtbDoc.SelectionStart;
            if (selectedWord != null)
            {
                pos = selectedWord.StartPosition + selectedWord.Word.Length + 1;
            }
            else
            {
                pos = pos + this.txtWord.Text.Length + 1;
            }
            int length = mMain.rtbDoc.Text.Length;
            if (pos >= length)
            {
                pos = length;
                mMain.rtbDoc.SelectionStart = pos;
                this.spellCheckComplete = true;
                System.Windows.Forms.MessageBox.Show(message.spellcheckcompletemessage, message.spellcheck);
                this.Dispose(true);
            }
            else
            {
                mMain.rtbDoc.SelectionStart = pos;
                setNextMissSpelledWord(0);
            }
        }

        /// <summary>
        /// Passes the shown word to the checker's ignore handling so later occurrences are
        /// accepted, then resumes as ignore_Click does.
        /// </summary>
        private void btnIgnoreAll_Click(object sender, System.EventArgs e)
        {
            if (this.txtWord.Text != null && this.txtWord.Text != "")
            {
                theSpellCheker.ignoreWord(this.txtWord.Text);
            }
            int pos = mMain.rtbDoc.SelectionStart;
            if (selectedWord != null)
            {
                pos = selectedWord.StartPosition + selectedWord.Word.Length + 1;
            }
            else
            {
                pos = pos + this.txtWord.Text.Length + 1;
            }
            int length = mMain.rtbDoc.Text.Length;
            if (pos >= length)
            {
                pos = length;
                mMain.rtbDoc.SelectionStart = pos;
                this.spellCheckComplete = true;
                System.Windows.Forms.MessageBox.Show(message.spellcheckcompletemessage, message.spellcheck);
                this.Dispose(true);
            }
            else
            {
                mMain.rtbDoc.SelectionStart = pos;
                setNextMissSpelledWord(0);
            }
        }

        private void btnReplaceAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.listBox1.SelectedIndex != -1)
                {
                    // The caret starts at the misspelled word because getNextMissSpelledWord
                    // selected it. This start is tracked as replacements shift the text.
                    int oldPos = mMain.rtbDoc.SelectionStart;
                    string theword = listBox1.SelectedItem.ToString();
                    int wordLength = theword.Length ;
                    int searchStart = 0;
                    // Clearing the selection keeps the first pass of the loop from overwriting
                    // anything.
                    mMain.rtbDoc.SelectionLength = 0;
                    // The first pass only searches from the start of the text. Each later pass
                    // replaces the match, then searches on from the end of that replacement with
                    // an ordinal, case-insensitive comparison, so each occurrence is replaced once.
                    while (true)
                    {
                        if (mMain.rtbDoc.SelectedText.Length != 0)
                        {
                            this.mMain.rtbDoc.SelectedText = theword;
                        }
                        // The search is for the misspelled word held in txtWord, not for the
                        // replacement.
                        int pos = mMain.rtbDoc.Text.IndexOf(this.txtWord.Text, searchStart, System.StringComparison.OrdinalIgnoreCase);
                        // The loop stops when there is no match.
                        if (pos < 0)
                        {
                            break;
                        }
                        else
                        {
                            string text = mMain.rtbDoc.Text;
                            int end = pos + this.txtWord.Text.Length;
                            // A match inside a longer word is passed over, so only whole words
                            // are replaced.
                            if ((pos > 0 && !isWordBreak(text[pos - 1])) || (end < text.Length && !isWordBreak(text[end])))
                            {
                                searchStart = end;
                                continue;
                            }
                            // A replacement before the original selection start moves that start
                            // by the difference in length.
                            if (pos < oldPos)
                            {
                                // For example, replacing "colr" (4 characters) with "color" (5)
                                // before an oldPos of 20 moves oldPos to 21.
                                oldPos = oldPos + wordLength - this.txtWord.Text.Length;
                            }
                            // Selecting the match makes the next pass of the loop replace it at
                            // the top.
                            mMain.rtbDoc.Select(pos, this.txtWord.Text.Length);
                            searchStart = pos + wordLength;
                        }
                    }
                    // The caret is placed at the replaced word's start plus the replacement
                    // length plus one character.
                    mMain.rtbDoc.SelectionStart = oldPos + wordLength + 1;
                    this.setNextMissSpelledWord(0);
                }
                else if (this.listBox1.Items.Count != 0)
                {
                    System.Windows.Forms.MessageBox.Show(message.selectaword, message.Error);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(message.nosuggestion, message.Error);
                }
            }
            catch (Exception ex)
            {
                // Any exception during replacement is shown in a message box instead of
                // propagating.
                MessageBox.Show(ex.Message, message.Error);
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose; the base class
            // handles the controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-generated layout; texts and positions come from the form's resources. btnCancel
        /// is the CancelButton, so Escape also runs cancle_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSpellCheck));
            this.ignore = new System.Windows.Forms.Button();
            this.btnIgnoreAll = new System.Windows.Forms.Button();
            this.replace = new System.Windows.Forms.Button();
            this.btnReplaceAll = new System.Windows.Forms.Button();
            this.addtodictionary = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.txtWord = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ignore
            // 
            resources.ApplyResources(this.ignore, "ignore");
            this.ignore.Name = "ignore";
            this.ignore.UseVisualStyleBackColor = true;
            this.ignore.Click += new System.EventHandler(this.ignore_Click);
            // 
            // btnIgnoreAll
            // 
            resources.ApplyResources(this.btnIgnoreAll, "btnIgnoreAll");
            this.btnIgnoreAll.Name = "btnIgnoreAll";
            this.btnIgnoreAll.UseVisualStyleBackColor = true;
            this.btnIgnoreAll.Click += new System.EventHandler(this.btnIgnoreAll_Click);
            // 
            // replace
            // 
            resources.ApplyResources(this.replace, "replace");
            this.replace.Name = "replace";
            this.replace.UseVisualStyleBackColor = true;
            this.replace.Click += new System.EventHandler(this.replace_Click);
            // 
            // btnReplaceAll
            // 
            resources.ApplyResources(this.btnReplaceAll, "btnReplaceAll");
            this.btnReplaceAll.Name = "btnReplaceAll";
            this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
            // 
            // addtodictionary
            // 
            resources.ApplyResources(this.addtodictionary, "addtodictionary");
            this.addtodictionary.Name = "addtodictionary";
            this.addtodictionary.UseVisualStyleBackColor = true;
            this.addtodictionary.Click += new System.EventHandler(this.addtodictionary_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.cancle_Click);
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            // 
            // txtWord
            // 
            resources.ApplyResources(this.txtWord, "txtWord");
            this.txtWord.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtWord.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtWord.Name = "txtWord";
            this.txtWord.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // frmSpellCheck
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtWord);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.addtodictionary);
            this.Controls.Add(this.btnReplaceAll);
            this.Controls.Add(this.replace);
            this.Controls.Add(this.btnIgnoreAll);
            this.Controls.Add(this.ignore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSpellCheck";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSpellCheck_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
