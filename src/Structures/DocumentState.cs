/*
 * Records a document's state (None, Error or Excluded) with the activity name, file name and a
 * free-text note.
 */
using System;

namespace MelbeTor.Structures
{
    [Serializable]
    public class DocumentState
    {
        public enum DocumentStates
        {
            None = 0,
            Error,
            Excluded
        }

        public DocumentStates State { get; set; }

        public string ActivityName { get; set; }

        public string FileName { get; set; }

        public string Note { get; set; }
    }
}
