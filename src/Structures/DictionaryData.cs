/*
 * Key/replacement pair with both values trimmed on construction; KeySearch falls back to Key until
 * set, and setting it to null restores that fallback.
 */
using System;

namespace MelbeTor.Structures
{
    [Serializable]
    public class DictionaryData
    {
        public DictionaryData(string key, string replaceValue)
        {
            Key = key?.Trim();
            ReplaceValue = replaceValue?.Trim();
        }

        public DictionaryData(string key)
        {
            Key = key?.Trim();
        }

        public string Key { get; set; }

        private string keySearch;

        public string KeySearch
        {
            get => keySearch ?? Key;
            set => keySearch = value;
        }

        public string ReplaceValue { get; set; }
    }
}
