/*
 * Holds the OCR output for one media file as a list of pages and offers page-level edits. Lines
 * flattens every page's lines in list order. InsertPage, DeletePage and UpdatePageIndices work on
 * PageIndex values, while ClearPage indexes the list by position. PageIndex and list position must
 * therefore agree for ClearPage to reach the intended page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace MelbeTor.Structures
{
    [Serializable]
    public class OcrResult
    {
        public OcrResult()
        {
            Pages = new List<OcrPage>();
        }
        public RecogResultTypes ResultType { get; set; }
        public Guid ProfileId { get; set; }
        public string MediaFileName { get; set; }
        public List<OcrPage> Pages { get; set; }

        public List<OcrLine> Lines
        {
            get
            {
                List<OcrLine> lines = new List<OcrLine>();
                // Builds a new list on every get, so adding to the result does not change any
                // page.
                foreach (OcrPage page in Pages)
                {
                    lines.AddRange(page.Lines);
                }
                return lines;
            }
        }

        /// <summary>
        /// Only moves pages at or after pageIndex up by one, without adding a page. For example,
        /// indices 0,1,2 with pageIndex 1 become 0,2,3.
        /// </summary>
        public void InsertPage(int pageIndex)
        {
            foreach (OcrPage iPage in Pages.Where(p => p.PageIndex >= pageIndex))
            {
                iPage.PageIndex += 1;
            }
        }

        public void ClearPage(int pageIndex)
        {
            Pages[pageIndex].Blocks = new List<OcrBlock>();
            Pages[pageIndex].Lines = new List<OcrLine>();
            Pages[pageIndex].Words = new List<OcrWord>();
        }

        /// <summary>
        /// Removes every page with that index, then closes the gap. For example, indices 0,1,2,3
        /// after deleting 1 become 0,1,2.
        /// </summary>
        public void DeletePage(int pageIndex)
        {
            Pages.RemoveAll(p => p.PageIndex == pageIndex);
            foreach (OcrPage iPage in Pages.Where(p => p.PageIndex > pageIndex))
            {
                iPage.PageIndex -= 1;
            }
        }

        /// <summary>
        /// Adds offset to every PageIndex, so an offset of 3 turns 0,1 into 3,4.
        /// </summary>
        public void UpdatePageIndices(int offset)
        {
            foreach (OcrPage iPage in Pages)
            {
                iPage.PageIndex += offset;
            }
        }

    }
}
