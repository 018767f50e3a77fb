/*
 * Models an OCR line whose position, size and page index are worked out from its words rather than
 * stored, and MergeWords can collapse those words into one word covering the same box.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelbeTor.Structures
{
    [System.Serializable]
    public class OcrLine
    {
        public OcrLine() { Words = new List<OcrWord>(); }

        /// <summary>
        /// With two or more words, this builds one word from the joined texts, the line's box and
        /// the first word's metadata. The initializer reads the box before Clear, so the line's box
        /// is the same afterwards.
        /// </summary>
        public void MergeWords()
        {
            if (Words.Count > 1)
            {
                var mergedText = string.Join(" ", Words.Select(p => p.Text));
                var word = new OcrWord
                {
                    Text = mergedText,
                    BlockIndex = Words[0].BlockIndex,
                    Confidence = Words[0].Confidence,
                    Height = Height,
                    Left = Left,
                    PageIndex = PageIndex,
                    Top = Top,
                    Width = Width,
                    Type = Words[0].Type,
                    Orientation = Words[0].Orientation
                };

                Words.Clear();
                Words.Add(word);
            }
        }

        /// <summary>
        /// These use Min and Max over Words, so they throw on an empty list. For example, words at
        /// Left 10 width 20 and Left 50 width 10 give Width 60 - 10 = 50.
        /// </summary>
        public double Top => Words.Min(p => p.Top);
        public double Left => Words.Min(p => p.Left);
        public double Width => Words.Max(p => p.Left + p.Width) - Words.Min(p => p.Left);
        public double Height => Words.Max(p => p.Top + p.Height) - Words.Min(p => p.Top);
        public double Right => Left + Width;
        public double Bottom => Top + Height;
        public double BaseWeight { get; set; }
        public int PageIndex
        {
            // With no words the getter returns 0, and setting the index writes it to every word.
            get => Words.Any() ? Words[0].PageIndex : 0;
            set => Words.ForEach(p => p.PageIndex = value);
        }
        public List<OcrWord> Words { get; set; }

        private string text;
        public string Text
        {
            get => string.IsNullOrEmpty(text) ? string.Join(" ", Words.Select(p => p.Text)) : text;
            set => text = value;
        }

        /// <summary>
        /// Returns the first non-null result from the words in list order, or null if none has one.
        /// </summary>
        public OcrChar FirstUnconfidentChar
        {
            get
            {
                foreach (var word in Words)
                {
                    if (word.FirstUnconfidentChar != null)
                    {
                        return word.FirstUnconfidentChar;
                    }
                }
                return null;
            }
        }

        public object Anchor { get; set; }
    }
}
