namespace SpellCheck
{
    /// <summary>
    /// A word taken from the editor's text, with the position it starts at. A fresh Spellword has
    /// no text and its Type is NOMOREWORD.
    /// </summary>
    public class Spellword
    {
        public const int NOMOREWORD = 0;
        public const int WORD = 1;

        private string _word = "";
        private int _startPosition;
        private int _type = NOMOREWORD;

        public string Word
        {
            get
            {
                return _word;
            }
            set
            {
                _word = value;
            }
        }

        public int StartPosition
        {
            get
            {
                return _startPosition;
            }
            set
            {
                _startPosition = value;
            }
        }

        public int Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
    }
}
