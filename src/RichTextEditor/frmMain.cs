/*
 * Hosts the editor: a rich text box filling the window under a menu strip with a single Spell
 * Check item. The constructor builds one SpellCheker over a WordDictionary, and getSpellCheker
 * hands out that same instance. The menu click creates a frmSpellCheck that is given this form.
 */
#region Using directives

using System;
using System.Windows.Forms;
using ExtendedRichTextBox;
using SpellCheck;

#endregion

namespace RichTextEditor
{
    public class frmMain : System.Windows.Forms.Form
    {
        public RichTextBoxExtended rtbDoc;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem spellCheckToolStripMenuItem;
        private SpellCheker theSpellCheker;

        public frmMain()
        {
            InitializeComponent();
            // Program's dictionary file name, vowels and consonants are read at this point, so
            // they must already be set when the form is built.
            theSpellCheker = new SpellCheker(new WordDictionary(Program.dictionaryFileName, Program.vowels, Program.consonants));
        }

        /// <summary>
        /// Every Spell Check dialog shares this one spell checker, and with it the user words.
        /// </summary>
        public SpellCheker getSpellCheker()
        {
            return theSpellCheker;
        }

        private void spellCheckToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The dialog shows itself, or closes at once when no misspelled word is left.
            new frmSpellCheck(this);
        }

        private void InitializeComponent()
        {
            this.rtbDoc = new RichTextBoxExtended();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.spellCheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbDoc
            // 
            this.rtbDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbDoc.Name = "rtbDoc";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spellCheckToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // spellCheckToolStripMenuItem
            // 
            this.spellCheckToolStripMenuItem.Name = "spellCheckToolStripMenuItem";
            this.spellCheckToolStripMenuItem.Text = message.spellcheck;
            this.spellCheckToolStripMenuItem.Click += new System.EventHandler(this.spellCheckToolStripMenuItem_Click);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.rtbDoc);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = message.apptitle;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
