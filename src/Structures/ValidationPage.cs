/*
 * Describes one validation page image of a medium: its file, its page Index, thumbnail data and
 * confirmation and deletion flags. WorkflowDocument shifts Index when pages are deleted or split
 * off, so it stays equal to the page's position.
 */
using System;
using System.ComponentModel;
using MelbeTor.Helpers;

namespace MelbeTor.Structures
{
    [Serializable]
    public class ValidationPage
    {
        public ValidationPage(string fileName, int index)
        {
            FileName = fileName;
            Index = index;
            // Starts confirmed, matching the DefaultValue(true) on the property.
            IsZoneSelectionConfirmed = true;
        }

        public string FileName { get; set; }

        public int Index { get; set; }

        public string Thumbnail { get; set; }

        public int ThumbnailWidth { get; set; }

        public int ThumbnailHeight { get; set; }

        [DefaultValue(true)]
        public bool IsZoneSelectionConfirmed { get; set; }

        public bool IsFlaggedDeletion { get; set; }
    }
}
