/*
 * Holds an OCR text block's position, page index and words, plus a text that is either set
 * directly or built from the words.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelbeTor.Structures
{
    [System.Serializable]
    public class OcrBlock
    {
        public OcrBlock()
        {
            Words = new List<OcrWord>();
        }

        public double Top { get; set; }
        public double Left { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public int PageIndex { get; set; }

        public List<OcrWord> Words { get; set; }

        private string text;
        public string Text
        {
            // A null or empty stored text yields the words' texts joined by single spaces, so
            // setting an empty string brings back that fallback.
            get => string.IsNullOrEmpty(text) ? string.Join(" ", Words.Select(p => p.Text)) : text;
            set => text = value;
        }
    }
}
