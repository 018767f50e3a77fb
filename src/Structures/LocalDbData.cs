/*
 * Describes one record found by a local database lookup, with its confidence score, field values
 * and an identifier.
 */
using System;
using System.Collections.Generic;
namespace MelbeTor.Structures
{
    [Serializable]
    public class LocalDbData
    {
        private string recordId;

        public LocalDbData()
        {
            Fields = new List<LocalDbField>();
        }

        /// <summary>
        /// 0 .. 100 where 0 is 'not found'
        /// </summary>
        public double Confidence { get; set; }
        public List<LocalDbField> Fields { get; set; }
        /// <summary>
        /// Falls back to Index as text when no id is set. For example, Index 4 with no RecordId
        /// gives "4".
        /// </summary>
        public string RecordId { get => recordId ?? Index.ToString(); set => recordId = value; }
        public int Index { get; set; }
    }
}
