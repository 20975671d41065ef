/*
 * Holds the words a spell checker accepts, in hashtables keyed by the word. There are three sets:
 * a base list loaded from a dictionary file, user words kept in user.dic in a folder under the
 * roaming application-data directory, and a per-session ignore list. Contains accepts a word found
 * in any of the three. suggest builds every single-edit variant (deletion, adjacent swap,
 * substitution, insertion) over an alphabet of the given consonants and vowels, and keeps the
 * variants Contains accepts. The alphabet and the vowel and consonant arrays are static, so
 * constructing another instance replaces them for all instances.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;
using System.Collections;

namespace SpellCheck
{
    public class WordDictionary
    {
        private string _dictionaryFile = "";
        private string _dictionaryFolder = "";
        private System.Collections.Hashtable _baseWords = new System.Collections.Hashtable();
        private System.Collections.Hashtable _ignoreList = new System.Collections.Hashtable();
        private string _userFile = "user.dic";
        private System.Collections.Hashtable _userWords = new System.Collections.Hashtable();
        private System.Collections.ArrayList _possibleBaseWords = new System.Collections.ArrayList();
        /// <summary>
        /// Filled by buildalphabet with _consonants and then _vowels. edits reads it, so it stays
        /// null until some instance has run Initialize.
        /// </summary>
        private static System.Collections.Generic.List<char> alphabets;
        public static char[] _consonants;
        public static char[] _vowels;

        private bool _initialized;

        /// <summary>
        /// Vowels and consonants are stored before Initialize because it needs them to build the
        /// alphabet. The dictionary file is read at once, so construction fails if the file cannot
        /// be opened.
        /// </summary>
        public WordDictionary (string dictionaryPath,char[] vowels,char[] consonants)
        {
            _dictionaryFile = dictionaryPath;
            _consonants = consonants;
            _vowels = vowels;
            Initialize();
        }

        /// <summary>
        /// Rebuilds the user word set from user.dic, one trimmed word per non-blank line. A missing
        /// file leaves the set empty, and a word listed twice makes Hashtable.Add throw.
        /// </summary>
        private void loadUserFile()
        {
            _userWords.Clear();

            string userDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Lekhani");

            string userFilepath = Path.Combine(userDir,_userFile);
            if (File.Exists(userFilepath))
            {
                FileStream stream = new FileStream(userFilepath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                StreamReader sr = new StreamReader(stream, Encoding.UTF8);
                try
                {
                    while (sr.Peek() >= 0)
                    {
                        string wordEntry = sr.ReadLine().Trim();
                        if (wordEntry.Length > 0)
                        {
                            _userWords.Add(wordEntry, wordEntry);
                        }
                    }
                }
                finally
                {
                    stream.Close();
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Overwrites user.dic in UTF-8 with every user word, one per line ending in "\n", creating
        /// the folder first if needed. The order follows hashtable enumeration, not insertion
        /// order.
        /// </summary>
        private void saveUserFile() {
            string userDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Lekhani");
            if (!Directory.Exists(userDir))
            {
                Directory.CreateDirectory(userDir);
            }

            string userFilepath = Path.Combine(userDir,_userFile);
            FileStream stream = new FileStream(userFilepath, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);
            sw.NewLine = "\n";
            foreach (string word in _userWords.Keys)
            {
                sw.WriteLine(word);
            }
            sw.Close();
            stream.Close();
        }

        /// <summary>
        /// The file is rewritten on each addition. Adding a word already present throws before
        /// anything is saved.
        /// </summary>
        public void addUserWord(string word) {
            _userWords.Add(word, word);
            saveUserFile();
        }

        public void clearUserWord()
        {
            _userWords.Clear();
            saveUserFile();
        }

        /// <summary>
        /// Does exact, case-sensitive key lookups in the ignore list, then the user words, then the
        /// base words.
        /// </summary>
        public bool Contains(string word)
        {
            _possibleBaseWords.Clear();

            if (_ignoreList.Contains(word))
            {
                return true;
            }

            if (_userWords.Contains(word))
            {
                return true;
            }

            if (_baseWords.Contains(word))
            {
                return true;
            }
            return false;
        }

        public Hashtable BaseWords
        {
            get
            {
                return _baseWords;
            }
        }

        /// <summary>
        /// _dictionaryFolder is empty, so Path.Combine yields the given path unchanged. Each
        /// trimmed non-blank line becomes a Word keyed by its text, and a duplicate line throws
        /// from Hashtable.Add. User words and the alphabet are loaded only after the base list.
        /// </summary>
        public void Initialize()
        {
            _baseWords.Clear();

            Regex splitter = new Regex(@"[^\s]+", RegexOptions.Compiled);
            string dictionaryPath = Path.Combine(_dictionaryFolder,_dictionaryFile);
            FileStream stream = new FileStream(dictionaryPath, FileMode.Open, FileAccess.Read, FileShare.Read);
            StreamReader sr = new StreamReader(stream, Encoding.UTF8);
            try
            {
                while (sr.Peek() >= 0)
                {
                    string wordEntry = sr.ReadLine().Trim();
                    if (wordEntry.Length > 0)
                    {
                        Word word = new Word();
                        word.Text = wordEntry;
                        BaseWords.Add(word.Text, word);
                    }
                }
            }
            finally
            {
                sr.Close();
                stream.Close();
            }

            loadUserFile();
            buildalphabet();
            _initialized = true;
        }
        private static void buildalphabet()
        {
            alphabets = new System.Collections.Generic.List<char>();
            for (int i = 0; i < _consonants.Length; i++)
                alphabets.Add(_consonants[i]);

            for (int i = 0; i < _vowels.Length; i++)
                alphabets.Add(_vowels[i]);
        }
        /// <summary>
        /// For a word of length n and an alphabet of size a, this yields n deletions, n-1 swaps,
        /// n·a substitutions and (n+1)·a insertions. For example, "ab" with a 3-letter alphabet
        /// gives 2+1+6+9 = 18 candidates. Duplicates are kept, and substituting a letter by itself
        /// reproduces the word. An empty word gives only the a single-letter insertions.
        /// </summary>
        public static System.Collections.Generic.List<string> edits(string word)
        {
            System.Collections.Generic.List<string> edits = new System.Collections.Generic.List<string>();
            for (int i = 0; i < word.Length; i++)
                edits.Add(word.Substring(0, i) + word.Substring(i + 1));

            for (int i = 0; i < word.Length - 1; i++)
                edits.Add(word.Substring(0, i) + word.Substring(i + 1, 1) + word.Substring(i, 1) + word.Substring(i + 2));

            for (int i = 0; i < word.Length; i++)
                foreach (char c in alphabets)
                    edits.Add(word.Substring(0, i) + c + word.Substring(i + 1));

            for (int i = 0; i <= word.Length; i++)
                foreach (var c in alphabets)
                    edits.Add(word.Substring(0, i) + c + word.Substring(i));

            return edits;
        }

        /// <summary>
        /// Candidates keep their generation order and their duplicates. For example, if "a" is
        /// known, "aa" yields it twice, once from each deletion.
        /// </summary>
        public System.Collections.Generic.List<string> suggest(string word)
        {
            System.Collections.Generic.List<string> suggestedWords = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> mayBeWords = edits(word);
            foreach (string editWord in mayBeWords)
            {
                if (Contains(editWord))
                {
                    suggestedWords.Add(editWord);
                }
            }
            return suggestedWords;
        }

        /// <summary>
        /// Hashtable.Add throws if the word is already ignored.
        /// </summary>
        public void addToIgnoreList(string word)
        {
            _ignoreList.Add(word, word);
        }

        public void clearIgnoreList()
        {
            _ignoreList.Clear();
        }
    }
}
