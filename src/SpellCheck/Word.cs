namespace SpellCheck
{
    /// <summary>
    /// One entry of the base dictionary.
    /// </summary>
    public class Word
    {
        private string _text = "";

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }
    }
}
