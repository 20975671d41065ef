// Stand-in for the outside ExtendedRichTextBox control that the editor is declared as. Nothing
// calls a member of its own, so it is a RichTextBox that only keeps pasted Hindi text whole:
// Mono's RichTextBox pastes through an 8-bit format that turns Devanagari into '?'.
using System.Windows.Forms;

namespace ExtendedRichTextBox
{
    public class RichTextBoxExtended : RichTextBox
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.V))
            {
                this.Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
