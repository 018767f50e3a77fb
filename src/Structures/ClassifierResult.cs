/*
 * Holds one classification outcome: the document type assigned to a media file, the locator id,
 * and the confidence of that assignment.
 */
using System;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public class ClassifierResult
    {
        public const string ResultUnknown = "Unknown";

        public ClassifierResult()
        {
        }

        public Guid LocatorId { get; set; }

        public string MediaFileName { get; set; }

        public double Confidence { get; set; }

        public string DocumentType { get; set; }
    }
}
