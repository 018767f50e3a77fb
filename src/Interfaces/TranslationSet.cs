using System.Collections.Generic;

namespace MelbeTor.Interfaces
{
    /// <summary>
    /// Translation set holding pairs of names and values
    /// </summary>
    [System.Serializable]
    public class TranslationSet
    {
        #region Properties
        /// <summary>
        /// Pairs of names and values
        /// </summary>
        public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();
        #endregion
    }
}
