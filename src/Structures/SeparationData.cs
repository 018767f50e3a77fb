using System;

namespace MelbeTor.Structures
{
    /// <summary>
    /// One page range of a document that separation turns into a child document or a medium.
    /// </summary>
    [Serializable]
    public class SeparationData
    {
        /// <summary>
        /// First and last page of the range, both zero-based and inclusive.
        /// </summary>
        public int Start { get; set; }
        public int End { get; set; }

        /// <summary>
        /// The first page of the range is a separator page and is dropped, unless DocNoSeparator
        /// is set.
        /// </summary>
        public bool FirstPageRemoved { get; set; }
        public bool DocNoSeparator { get; set; }

        /// <summary>
        /// The medium that holds the range after separation.
        /// </summary>
        public Medium Medium { get; set; }
    }
}
