namespace SpellCheck
{
    /// <summary>
    /// The spell checker the Spell Check dialog asks. Each call hands on to the one dictionary it
    /// is built on.
    /// </summary>
    public class SpellCheker
    {
        private WordDictionary _dictionary;

        public SpellCheker(WordDictionary dictionary)
        {
            _dictionary = dictionary;
        }

        public void clearIgnoreList()
        {
            _dictionary.clearIgnoreList();
        }

        public bool checkWord(string word)
        {
            return _dictionary.Contains(word);
        }

        public string[] suggestWord(string word)
        {
            return _dictionary.suggest(word).ToArray();
        }

        public void addToDictionary(string word)
        {
            _dictionary.addUserWord(word);
        }

        public void ignoreWord(string word)
        {
            _dictionary.addToIgnoreList(word);
        }
    }
}
