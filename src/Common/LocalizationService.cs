using System;
using System.Collections.Generic;
using System.IO;
using Zalvevex.Common.CSV;

namespace Zalvevex.Common
{
    /// <summary>
    /// Looks texts up by key in the translation table that ships next to the game
    /// (Localization.csv: a header row "Key,&lt;language&gt;...", then one row per key). The first
    /// language column is the one shown. A key missing from the table comes back as itself.
    /// </summary>
    public class LocalizationService
    {
        private const string TableFileName = "Localization.csv";
        private const int LanguageColumn = 1;

        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        /// <summary>
        /// Raised when the shown language changes; the table holds one language, so it stays
        /// quiet until a second one is added.
        /// </summary>
        public event Action OnLanguageChange;

        public LocalizationService()
        {
            var rows = CSVReader.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, TableFileName)));
            // Row 0 is the header.
            for (int i = 1; i < rows.Count; i++)
            {
                var row = rows[i];
                _texts[row[0]] = row[LanguageColumn];
            }
        }

        public string GetLocalizedText(string key)
        {
            string text;
            return _texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
