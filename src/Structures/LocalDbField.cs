/*
 * Describes one field of a local database record, keyed by field name. It holds search and result
 * values, a found flag and alternatives.
 */
using System;
using System.Collections.Generic;
using MelbeTor.Interfaces;
namespace MelbeTor.Structures
{
    [Serializable]
    public class LocalDbField
    {
        private string searchValue;
        private string resultValue;

        /// <summary>
        /// key is field name
        /// </summary>
        /// <param name="key"></param>
        public LocalDbField(string key)
        {
            // Strips double quotes from the key, so "\"Name\"" becomes Name. A null key throws.
            Key = key.Replace("\"", "");
            IsReplaced = true;
        }

        public string Key { get; set; }

        /// <summary>
        /// Falls back to Key until a search value is set.
        /// </summary>
        public string SearchValue { get => searchValue ?? Key; set => searchValue = value; }
        /// <summary>
        /// While IsReplaced is true, which the constructor sets, this returns Key and ignores the
        /// stored value. The stored value is returned only once IsReplaced is false.
        /// </summary>
        public string ResultValue { get => !IsReplaced ? resultValue : Key; set => resultValue = value; }
        public bool IsFound { get; set; }
        public bool IsReplaced { get; set; }
        public List<IAlternative> Alternatives { get; set; }
    }
}
