/*
 * Holds one OCR page's lines, blocks and page-level words, with a page index kept in step across
 * all of them. The Ocr text prefers a stored string but is rebuilt from the lines when that string
 * is missing or very short. RemoveZones deletes words that overlap given line rectangles, then
 * drops the lines and blocks left empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace MelbeTor.Structures
{
    [System.Serializable]
    public class OcrPage
    {
        public enum OcrPageTypes { None, AbbyyExistingText, AbbyyOcr, Aspose }

        public OcrPage(OcrPageTypes type)
        {
            OcrPageType = type;
            Lines = new List<OcrLine>();
            Blocks = new List<OcrBlock>();
            Words = new List<OcrWord>();
        }

        public OcrPageTypes OcrPageType { get; set; }
        public string PlainText { get; set; }

        private int pageIndex;
        public int PageIndex
        {
            get
            {
                return pageIndex;
            }

            // Setting pushes the value into every line (through its words), every block and every
            // word now in the lists. Items added later keep their own index.
            set
            {
                pageIndex = value;
                foreach (var line in Lines)
                {
                    line.PageIndex = value;
                }
                foreach (var block in Blocks)
                {
                    block.PageIndex = value;
                }
                foreach (var word in Words)
                {
                    word.PageIndex = value;
                }
            }
        }

        private string ocr;
        [JsonIgnore]
        public string Ocr
        {
            set => ocr = value;

            get
            {
                // With no stored text, the lines' texts are joined with newlines.
                if (string.IsNullOrEmpty(ocr))
                {
                    return string.Join(System.Environment.NewLine, Lines.Select(p => p.Text));
                }
                var linesText = string.Join(System.Environment.NewLine, Lines.Select(p => p.Text));

                // A stored text under 5 characters gives way to the lines' text when that is over
                // 5 characters. For example, 3 against 40 returns the lines; otherwise the stored
                // text wins.
                if (ocr.Length < 5 && linesText.Length > 5)
                {
                    return linesText;
                }

                return ocr;
            }
        }

        public List<OcrLine> Lines { get; set; }
        public List<OcrBlock> Blocks { get; set; }
        public List<OcrWord> Words { get; set; }

        /// <summary>
        /// Zones on another page are skipped. For each remaining zone, words overlapping it are
        /// removed from the page, its lines and its blocks.
        /// </summary>
        public void RemoveZones(List<OcrLine> zonesToRemove)
        {
            foreach (OcrLine zone in zonesToRemove)
            {
                if (zone.PageIndex != PageIndex)
                {
                    continue;
                }

                // The comparisons include the edges, so touching counts: a word at Left 10 with
                // width 5 ends at 15 and is removed by a zone starting at Left 15.
                Words.RemoveAll(p => p.Left + p.Width >= zone.Left &&
                p.Left <= zone.Right &&
                p.Top + p.Height >= zone.Top &&
                p.Top <= zone.Bottom);

                foreach (var line in Lines)
                {
                    line.Words.RemoveAll(p => p.Left + p.Width >= zone.Left &&
                    p.Left <= zone.Right &&
                    p.Top + p.Height >= zone.Top &&
                    p.Top <= zone.Bottom);
                }

                foreach (var block in Blocks)
                {
                    block.Words.RemoveAll(p => p.Left + p.Width >= zone.Left &&
                    p.Left <= zone.Right &&
                    p.Top + p.Height >= zone.Top &&
                    p.Top <= zone.Bottom);
                }
            }
            // Emptied lines and blocks are dropped only after every zone has been applied.
            Lines.RemoveAll(p => !p.Words.Any());
            Blocks.RemoveAll(p => !p.Words.Any());
        }

        public void ResetIndex(int offset)
        {
            // Shifts the index down by offset (page 5 with offset 3 becomes 2) and writes it to
            // every line, block and word.
            PageIndex -= offset;
            foreach (var line in Lines)
            {
                line.PageIndex = PageIndex;
            }
            foreach (var block in Blocks)
            {
                block.PageIndex = PageIndex;
            }
            foreach (var word in Words)
            {
                word.PageIndex = PageIndex;
            }
        }
    }
}
