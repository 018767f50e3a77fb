/*
 * Holds one file of a workflow document with the data derived from it: OCR results, classifier
 * results, validation page images and several processing flags. PageCount prefers the OCR results
 * over the stored value, RemovedPages is created on first read, and zone-selection confirmation is
 * summed up over ValidationPages. WorkflowDocument edits these lists when pages are deleted or the
 * document is separated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelbeTor.Converters;
using MelbeTor.Helpers;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public class Medium
    {
        public Medium(string fileName)
        {
            FileName = fileName;
            OcrResults = new List<OcrResult>();
            ValidationPages = new List<ValidationPage>();
        }

        public bool IsGenerated { get; set; }

        public bool IsPreventPdfGeneration { get; set; }

        public bool? IsForceStandardTextExtraction { get; set; }

        public bool IsForceHighQualityValidationImages { get; set; }

        public string FileName { get; set; }

        public string FrDocumentName { get; set; }

        private bool isMarkedforClassTrainer = false;
        public bool IsMarkedforClassTrainer
        {
            get { return isMarkedforClassTrainer; }
            set
            {
                // Only setting true is checked: the FrDocumentName directory must exist, otherwise
                // an exception is thrown and the flag stays unchanged. Setting false is always
                // accepted.
                if (value && !Directory.Exists(FrDocumentName))
                {
                    throw new Exception($"Medium '{FileName}' is marked for classification training but has no FRDocument stored");
                }

                isMarkedforClassTrainer = value;
            }
        }

        public List<ValidationPage> ValidationPages { get; set; }

        public List<OcrResult> OcrResults { get; set; }

        public List<ClassifierResult> ClassifierResults { get; set; }

        public string OcrResultsExportFile { get; set; }

        private int pageCount;
        public int PageCount
        {
            get
            {
                int calcPageCount = pageCount;
                // When there are OCR results the stored value is ignored. For example, two results
                // with 3 and 4 pages give 4, even if the setter stored 2.
                if (OcrResults != null && OcrResults.Any())
                {
                    calcPageCount = OcrResults.Max(p => p.Pages.Count);
                }
                return calcPageCount;
            }
            set
            {
                pageCount = value;
            }
        }

        public bool IsZonesUpdated { get; set; }

        public List<int> removedPages;

        public List<int> RemovedPages
        {
            get
            {
                // Created on first read, so callers never get null from RemovedPages.
                if (removedPages == null)
                {
                    removedPages = new List<int>();
                }
                return removedPages;
            }
        }

        public void UpdateInsertedPage(int index)
        {
            foreach (OcrResult result in OcrResults)
            {
                result.InsertPage(index);
            }
        }

        public bool IsZoneSelectionPagesConfirmed
        {
            get
            {
                // True for a medium with no validation pages, since All holds on an empty list.
                return ValidationPages.All(p => p.IsZoneSelectionConfirmed);
            }
        }
    }
}
