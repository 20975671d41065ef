// Stand-in for the outside Ini library that Program.Main calls: only the members it uses. The
// reading itself is handed on to the NuGet package ini-parser-netstandard.
using System.Text;
using IniParser;
using IniParser.Model;

namespace Ini
{
    public class IniParser
    {
        private IniData _data;

        public IniParser(string iniPath)
        {
            _data = new FileIniDataParser().ReadFile(iniPath, Encoding.UTF8);
        }

        /// <summary>
        /// The value of the key in the section, or null when either is missing.
        /// </summary>
        public string GetSetting(string section, string key)
        {
            KeyDataCollection keys = _data[section];
            return keys == null ? null : keys[key];
        }
    }
}
