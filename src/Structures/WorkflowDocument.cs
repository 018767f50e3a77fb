/*
 * Models a document moving through a workflow as a tree: each node holds one or more media,
 * extraction results whose alternatives point at a media index and page index, and child documents
 * made by separation. Page editing and separation keep those indices in step: ClearPage and
 * UpdateDeletedPages adjust alternatives, OCR pages and validation pages together.
 * GenerateChildren splits by page ranges into child documents or into several media, SeparateMedia
 * makes one child per medium, and MergeAlternatives folds media indices back into one running page
 * index. Tree helpers walk Parent and Children, and read-only properties sum up validation state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using MelbeTor.Converters;
using MelbeTor.Helpers;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public class WorkflowDocument : IImportInfo
    {
        public Guid DocumentId { get; set; }

        public List<ImportField> ImportFields { get; set; }

        public List<DocumentType> DocumentTypes { get; set; }
        
        /// <summary>
        /// Starts as a new DocumentState, so State is None until something sets it.
        /// </summary>
        public DocumentState DocumentState { get; set; } = new DocumentState();
        public List<ILocator> ExecutedLocators { get; set; }

        public List<string> DocumentTags { get; set; } = new List<string>();

        public bool CanExecuteDocument { get; set; } = true;

        [DefaultValue(true)]
        public bool IsDocReviewValid { get; set; } = true;

        /// <summary>
        /// The initializer and the DefaultValue attribute both give 100, so they agree.
        /// </summary>
        [DefaultValue(100)]
        public int ClassificationConf { get; set; } = 100;

        /// <summary>
        /// Fixed to null here, as are Body and BodyHtml.
        /// </summary>
        public string UniqueId => null;

        public string Note { get; set; }

        public DateTime? DocumentTagConfirmed { get; set; }

        /// <summary>
        /// This is the documents id of the document we are a sub document of.
        /// </summary>
        public Guid? ParentDocumentId { get; set; }
        /// <summary>
        /// Because we use a shared object store and object copies are not 100% reliable the list with WorkflowDocuments will keep the same object when copying.
        /// So if you are planning to make changes make sure you copy them into another Workflow document object. In scripts you should first copy the objects and modify the copy.
        /// And all changes must be reverted after script execution is complete so the original still has the original data.
        /// </summary>
        public List<Medium> Media { get; set; }

        public List<OcrLine> RemovedZones { get; set; }

        public IExtractionResults ExtractionResults { get; set; }

        public List<KeyValuePair<string, string>> DynamicFields { get; set; }

        public OriginTypes OriginType { get; set; }

        public string StoredName
        {
            get
            {
                // Returns an empty string rather than null when there is no stored file, otherwise
                // only the file name part of the first medium's path.
                if (string.IsNullOrEmpty(StoredFullName))
                    return "";
                else
                    return System.IO.Path.GetFileName(StoredFullName);
            }
        }

        public string StoredFullName
        {
            get
            {
                // The path of the first medium stands for the whole document. Media is not set by
                // the parameterless constructor and must be assigned before this is read.
                if (Media.Count > 0)
                {
                    return Media[0].FileName;
                }
                return null;
            }
        }

        private string userFileName;

        public string UserFileName
        {
            get
            {
                // Falls back to the original name without its extension, so "scan.pdf" gives
                // "scan" while no user name is set.
                if (string.IsNullOrWhiteSpace(userFileName))
                {
                    return Path.GetFileNameWithoutExtension(OriginalFileName);
                }
                return userFileName;
            }
            set
            {
                userFileName = value;
            }
        }
        public string OriginalObjectFileName { get; set; }


        public string OriginalFileName { get; set; }

        public string OriginalStoredFileName
        {
            get
            {
                try
                {
                    // Rebuilds the original file name next to the stored file: the stored name is
                    // cut at its first underscore and given the extension of OriginalFileName. For
                    // example, stored "C:\in\invoice_3f2a.tif" with original "invoice.pdf" gives
                    // "C:\in\invoice.pdf".
                    var storedName = Path.GetFileNameWithoutExtension(StoredFullName);
                    int underscoreIndex = storedName.IndexOf("_");
                    string originalName = "";
                    // An underscore at position 0, or none at all, keeps the whole stored name.
                    if (underscoreIndex > 0)
                        originalName = storedName.Substring(0, underscoreIndex);
                    else
                        originalName = storedName;

                    originalName += Path.GetExtension(OriginalFileName);

                    var dir = Path.GetDirectoryName(StoredFullName);
                    string path = Path.Combine(dir, originalName);

                    // In the service the path is returned only if the file exists; elsewhere it is
                    // returned without checking the disk.
                    if (Global.ExecutingAssembly == ExecutingAssembly.Service)
                    {
                        if (System.IO.File.Exists(path))
                            return path;
                    }
                    else
                    {
                        return path;
                    }
                }
                catch (Exception)
                {

                }
                // Reached when the service finds no file, or when any step throws, for example
                // when there is no medium and the stored name is null.
                return null;
            }
        }



        /// <summary>
        /// This will contain the export file ocr file
        /// </summary>
        public AnnotationOutputData AnnotationOutputData { get; set; }



        public List<WorkflowDocument> Children { get; set; }
        public WorkflowDocument Parent { get; set; }
        public SeparationData SeparationData { get; set; }

        public bool? IsPartialValidationValid { get; set; }

        public bool IsProcessCompleted { get; set; }

        #region GUI structures

        public bool ExecuteSeparateChildren { get; set; }

        public bool IsExternalProcessValid
        {
            get
            {
                // Every check must pass. A false review result fails at once, while
                // IsDocReviewConfirmed fails only when it is explicitly false, so null passes.
                if (!IsDocReviewValid)
                {
                    return false;
                }
                if (IsDocReviewConfirmed == false)
                {
                    return false;
                }
                if (this.ExtractionResults != null)
                {
                    foreach (IExtractionResult extractionResult in this.ExtractionResults.Results)
                    {
                        // A result fails when it is unconfirmed, modified or invalid, unless it is
                        // marked always valid or forced.
                        if ((!extractionResult.IsValidationConfirmed || extractionResult.IsValidationModified || !extractionResult.IsValidationValid) && !extractionResult.IsValidationAlwaysValid  && !extractionResult.IsValidationForced)
                            return false;
                    }
                }

                // After the review and field checks, every page of every medium must also have its
                // zone selection confirmed.
                return IsZoneSelectionPagesConfirmed;
            }
        }



        public int Level
        {
            get
            {
                // Counts this document plus each ancestor, so a root is 1 and its direct child is
                // 2.
                int level = 1;
                var parent = Parent;
                while (parent != null)
                {
                    parent = parent.Parent;
                    level += 1;
                }
                return level;
            }
        }

        public DateTime ExtInfoDateReceived { get; set; }

        public List<WorkflowDocument> ExportDocuments
        {
            get
            {
                // Collects the leaf documents in depth-first order. For example, a root with child
                // A (children A1, A2) and child B gives [A1, A2, B].
                List<WorkflowDocument> ret = new List<WorkflowDocument>();
                foreach (WorkflowDocument child in Children)
                {
                    if (child.Children.Any())
                    {
                        ret.AddRange(child.ExportDocuments);
                    }
                    else
                    {
                        ret.Add(child);
                    }
                }

                // A document with no children is its own export document, so a root that was never
                // separated returns [itself].
                if (!Children.Any())
                    ret.Add(this);

                return ret;
            }
        }

        #endregion GUI structures

        #region Constructor

        /// <summary>
        /// Only DynamicFields, AnnotationOutputData and ImportFields are set here. Media, Children,
        /// DocumentTypes, ExtractionResults and DocumentId stay unset.
        /// </summary>
        public WorkflowDocument()
        {
            DynamicFields = new List<KeyValuePair<string, string>>();
            AnnotationOutputData = new AnnotationOutputData();
            ImportFields = new List<ImportField>();
        }

        public WorkflowDocument(string orgName, string storedFullName)
            : this(orgName, new Medium(storedFullName))
        {
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so DynamicFields, ImportFields and
        /// AnnotationOutputData are left null here. It starts with one medium, no children, a new
        /// DocumentId and empty extraction results.
        /// </summary>
        public WorkflowDocument(string orgName, Medium medium)
        {
            DocumentId = Guid.NewGuid();
            OriginalFileName = orgName;

            Media = new List<Medium>();

            Media.Add(medium);

            Children = new List<WorkflowDocument>();
            // A new document starts with the single type "Unclassified".
            DocumentTypes = new List<DocumentType>() { new DocumentType("Unclassified") };

            ExtractionResults = new ExtractionResults();

            ExecutedLocators = new List<ILocator>();
        }

        /// <summary>
        /// Same as the name-and-medium constructor, and also records the mail attachment type.
        /// </summary>
        public WorkflowDocument(string sName, string sAttName, MailAttachmentTypes mailAttachmentType)
            : this(sName, new Medium(sAttName))
        {
            MailAttachmentType = mailAttachmentType;
        }


        #endregion Constructor
        #region Functions

        private string RemoveInvalidPathChars(string s)
        {
            // Keeps every character that Path.GetInvalidFileNameChars does not list, so null
            // returns null and an all-invalid string returns "".
            if (s == null) return null;

            string ret = "";
            var invalidChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (char c in s)
            {
                if (!invalidChars.Contains(c))
                    ret += c;
            }

            return ret;
        }

        public WorkflowDocument GetDocByFileName(string filename)
        {
            // Matches when any medium's file name contains filename, ignoring case through
            // ToUpper. This document is checked before its children, which are searched
            // depth-first, so the first match in that order wins.
            if (Media.Any(p => p.FileName.ToUpper().Contains(filename.ToUpper())))
                return this;
            foreach (var doc in Children)
            {
                if (doc.GetDocByFileName(filename) != null)
                    return doc.GetDocByFileName(filename);
            }

            return null;
        }

        /// <summary>
        /// All documents including main document and all child documents.
        /// </summary>
        public List<WorkflowDocument> AllDocuments
        {
            get
            {
                // Pre-order: this document first, then each child followed by its own descendants.
                List<WorkflowDocument> ret = new List<WorkflowDocument> { this };
                Children.ForEach(p => ret.AddRange(p.AllDocuments));
                return ret;
            }
        }

        public bool HasDocumentType(Guid id, List<DocumentType> docTypes)
        {
            // True as soon as any of this document's types reports the id against docTypes.
            foreach (DocumentType tp in DocumentTypes)
            {
                if (tp.HasDocumentType(id, docTypes))
                    return true;
            }
            return false;
        }

        #region Page Edittion

        public void ClearPage(Medium medium, int iPageIndex)
        {
            // Alternatives store the medium's position in Media as MediaIndex, so that position
            // selects the alternatives to drop.
            int mediaIndex = Media.IndexOf(medium);

            if (this.ExtractionResults != null)
            {
                foreach (IExtractionResult extractionResult in this.ExtractionResults.Results)
                {
                    //Important to clear them from the end because the RemoveAt below will change the index
                    for (int i = extractionResult.Alternatives.Count - 1; i >= 0; i--)
                    {
                        var alt = extractionResult.Alternatives[i];
                        // Alternatives on the page are removed outright. Pages are not renumbered,
                        // because the page stays in place and only its content is cleared.
                        if (alt.PageIndex == iPageIndex && alt.MediaIndex == mediaIndex)
                        {
                            extractionResult.Alternatives.RemoveAt(i);
                        }
                    }
                }
            }


            //clear ocr results
            foreach (OcrResult res in medium.OcrResults)
                res.ClearPage(iPageIndex);
        }

        public void UpdateDeletedPages(Medium medium, List<int> iRemovedPages)
        {
            int mediaIndex = Media.IndexOf(medium);

            //Because multiple pages can be removed at the same time the index of the alternatives can change
            //By changing the list to go from high to low the index will be changed the correctly
            //Example [2, 4, 8] indexes can change while going from low to high 2 gets removed, 4 stays 4 and 8 becomes 7 that might not be valid because we removed page 2
            //Because the index of one page must shift we do these stings of pages together.
            //Note: This must include all pages to check and change!!!!
            var removedPages = iRemovedPages.OrderByDescending(p => p);

            //update alternatives
            if (this.ExtractionResults != null)
            {
                // Only alternatives on this medium that still have a Line are shifted. Those on
                // other media, or already cleared, keep their indices.
                foreach (IExtractionResult extractionResult in this.ExtractionResults.Results)
                {
                    foreach (IAlternative alt in extractionResult.Alternatives.Where(p => p.MediaIndex == mediaIndex && p.Line != null))
                    {
                        // Example with removed pages [2, 4, 8] walked as 8, 4, 2: an alternative
                        // on page 9 becomes 8, then 7, then 6, which is one step down for each
                        // removed page before it. One on page 4 is cleared at 4 and then, at index
                        // 0, is not shifted by 2.
                        foreach(var page in removedPages)
                        {
                            if (alt.PageIndex == page)
                            {
                                // An alternative on a removed page loses its line and is reset to
                                // page 0 instead of being deleted from the list.
                                alt.Line = null;
                                alt.PageIndex = 0;
                            }
                            if (alt.PageIndex > page)
                            {
                                alt.PageIndex--;
                            }
                        }
                    }
                }
            }

            //update ocr results
            foreach (OcrResult res in medium.OcrResults)
            {
                // Walks the list from its last entry to its first, in the order the caller passed
                // rather than the sorted one.
                for (int i = iRemovedPages.Count - 1; i >= 0; i--)
                    res.DeletePage(iRemovedPages[i]);
            }
            // Takes the page count of the first OCR result after deletion. With no OCR results the
            // current PageCount is kept.
            medium.PageCount = medium.OcrResults.FirstOrDefault()?.Pages.Count ?? medium.PageCount;


            //remove validation images
            if (medium.ValidationPages.Any())
            {
                foreach (int pageIndex in removedPages)
                {
                    // Example with pages 0 to 5 and removed [2, 4]: removing 4 moves 5 to 4;
                    // removing 2 then moves 3 and 4 to 2 and 3, leaving Index 0 to 3. Since the
                    // matching page was just removed, ">=" acts here as ">".
                    medium.ValidationPages.RemoveAll(p => p.Index == pageIndex);
                    foreach (ValidationPage page in medium.ValidationPages)
                    {
                        //Decrease page index by one to make sure the index still matches otherwise we could accidentely
                        //remove the i+1 item because it has a lower index so does not match page index anymore when we remove the index at i
                        if (page.Index >= pageIndex)
                            page.Index--;
                    }
                }
            }
        }

        #endregion Page Edittion

        #region Separation Funtions

        public void GenerateChildren(List<SeparationData> childFiles, bool isSplitMediaOnly)
        {
            // SeparationData.Start and End are inclusive page indices in the parent. An empty list
            // leaves the document unchanged.
            if (!childFiles.Any()) { return; }

            for (int i = 0; i < childFiles.Count; i++)
            {
                // Must run before Media.Clear below, because it reads Media[0] and all current
                // media.
                CopyMediaPropertiesFromParent(childFiles[i]);
            }

            // In media-only mode the document stays one document and its media are replaced by one
            // medium per range. Otherwise the media stay and one child document is built per
            // range.
            if (isSplitMediaOnly)
                Media.Clear();
            else
                Children.Clear();

            // lastSepEnd is the End of the previous range. If the first range starts after page 0
            // it begins at -1, so pages before it count as a gap. If it starts at 0, 9999 makes
            // the gap check never fire for it.
            int lastSepEnd = childFiles[0].Start > 0 ? -1 : 9999;
            for (int i = 0; i < childFiles.Count; i++)
            {
                if (!isSplitMediaOnly)
                {
                    // The child gets the range's medium, a link back to this parent, the same
                    // origin type and the SeparationData it came from.
                    WorkflowDocument child = new WorkflowDocument(OriginalFileName, childFiles[i].Medium);
                    child.Parent = this;
                    child.OriginType = OriginType;
                    child.SeparationData = childFiles[i];
                    Children.Add(child);

                    //properties field data
                    child.ExtractionResults = ObjectCopier.Clone<ExtractionResults>(ExtractionResults as ExtractionResults);
                    // The child receives ObjectCopier.Clone results of the parent's extraction
                    // results, dynamic fields, import fields and types, and SeparateAlternatives
                    // then edits those on the child.
                    child.DynamicFields = ObjectCopier.Clone(DynamicFields);
                    child.ImportFields = ObjectCopier.Clone(ImportFields);
                    child.DocumentTypes = ObjectCopier.Clone(DocumentTypes);

                    // The separator page is dropped only when FirstPageRemoved is set and
                    // DocNoSeparator is not. The child has a single medium, so MediaIndex 0 is
                    // used, and createSubDoc clears every alternative outside the range.
                    SeparateAlternatives(childFiles[i], child, childFiles[i].FirstPageRemoved && !childFiles[i].DocNoSeparator, 0, true, i == childFiles.Count - 1, lastSepEnd);
                    SeparateOcrResults(childFiles[i], child, childFiles[i].FirstPageRemoved && !childFiles[i].DocNoSeparator, child.Media.Single());
                    SeparateValidationImages(childFiles[i], child, childFiles[i].FirstPageRemoved && !childFiles[i].DocNoSeparator, child.Media.Single());
                }
                else
                {
                    Media.Add(childFiles[i].Medium);
                    // Here the alternatives of this document itself are moved onto medium i, and
                    // only gap pages and, for the last range, pages past its End are cleared.
                    SeparateAlternatives(childFiles[i], this, childFiles[i].FirstPageRemoved && !childFiles[i].DocNoSeparator, i, false, i == childFiles.Count - 1, lastSepEnd);
                    SeparateOcrResults(childFiles[i], this, childFiles[i].FirstPageRemoved && !childFiles[i].DocNoSeparator, childFiles[i].Medium);
                    SeparateValidationImages(childFiles[i], this, childFiles[i].FirstPageRemoved && !childFiles[i].DocNoSeparator, childFiles[i].Medium);
                }
                // Remembered so the next range can clear alternatives on pages between this End
                // and its own Start.
                lastSepEnd = childFiles[i].End;
            }
        }

        public void SeparateMedia()
        {
            //Separation point set as media but not doc. Thus keep main document and revert altnernatives
            Children.Clear();

            // One child per medium, all sharing the Medium objects of this document. Unlike
            // GenerateChildren, the media list of this document is not changed.
            for (int i = 0; i < Media.Count; i++)
            {
                WorkflowDocument child = new WorkflowDocument(OriginalFileName, Media[i]);
                child.Parent = this;
                child.OriginType = OriginType;
                Children.Add(child);
                //properties field data
                child.ExtractionResults = ObjectCopier.Clone<ExtractionResults>(ExtractionResults as ExtractionResults);
                child.DynamicFields = ObjectCopier.Clone(DynamicFields);
                child.ImportFields = ObjectCopier.Clone(ImportFields);
                child.DocumentTypes = ObjectCopier.Clone(DocumentTypes);

                //Only alternatives change. Ocr and validation images is storred in medium and thus already split.
                foreach (IExtractionResult extractionResult in child.ExtractionResults.Results)
                {
                    foreach (IAlternative alt in extractionResult.Alternatives)
                    {
                        // In the child for medium i, alternatives from other media lose their
                        // line. Every alternative gets MediaIndex 0, since the child has a single
                        // medium. PageIndex is kept, because the pages of a medium do not move.
                        if (alt.MediaIndex != i)
                        {
                            alt.Line = null;
                        }
                        alt.MediaIndex = 0;
                    }
                }
            }
        }

        public void MergeAlternatives()
        {
            if (this.ExtractionResults != null)
            {
                foreach (IExtractionResult extractionResult in this.ExtractionResults.Results)
                {
                    foreach (IAlternative alt in extractionResult.Alternatives)
                    {
                        // Turns a per-medium page index into one running index over all media. For
                        // example, media with PageCount 3 and 5 and an alternative on medium 1,
                        // page 2 give page 3 + 2 = 5 on medium 0.
                        int offset = 0;
                        for (int i = 0; i < alt.MediaIndex; i++)
                        {
                            offset += Media[i].PageCount;
                        }
                        alt.PageIndex += offset;
                        alt.MediaIndex = 0;
                    }
                }
            }
        }

        private void CopyMediaPropertiesFromParent(SeparationData child)
        {
            Medium childMedium = child.Medium;
            // The child medium shares the first parent medium's validation page and OCR lists,
            // which SeparateValidationImages and SeparateOcrResults then cut down to the child's
            // range.
            childMedium.ValidationPages = Media[0].ValidationPages;
            childMedium.OcrResults = Media[0].OcrResults;
            childMedium.RemovedPages.Clear();
            // Inclusive range size, less a dropped separator page. For example, Start 3, End 5
            // with the first page removed gives 5 - 3 + 1 - 1 = 2.
            childMedium.PageCount = child.End - child.Start + 1 - (child.FirstPageRemoved && !child.DocNoSeparator ? 1 : 0);

            // Each copied flag is true only when every parent medium has it set.
            childMedium.IsForceHighQualityValidationImages = Media.All(p => p.IsForceHighQualityValidationImages);
            childMedium.IsGenerated = Media.All(p => p.IsGenerated);
            childMedium.IsPreventPdfGeneration = Media.All(p => p.IsPreventPdfGeneration);
            childMedium.IsZonesUpdated = Media.All(p => p.IsZonesUpdated);

            // 'force standard text extraction' is selected for all media
            if (Media.All(p => p.IsForceStandardTextExtraction.GetValueOrDefault()))
            {
                // A null value counts as false here, so all media must have it explicitly true.
                childMedium.IsForceStandardTextExtraction = true;
            }
            // 'force standard text extraction' is NOT selected for all media 
            else if (Media.All(p => p.IsForceStandardTextExtraction == false))
            {
                // When the values are mixed, or some are null while none is true everywhere, the
                // child medium's current value is left as it is.
                childMedium.IsForceStandardTextExtraction = false;
            }
        }

        private void SeparateOcrResults(SeparationData sepData, WorkflowDocument doc, bool firstPageRemoved, Medium medium)
        {
            // Builds a new OCR result list holding only the range's pages, keeping ProfileId and
            // ResultType of each result. The page objects themselves are reused, not copied.
            List<OcrResult> results = new List<OcrResult>();

            foreach (OcrResult result in medium.OcrResults)
            {
                OcrResult resultSeparted = new OcrResult()
                {
                    ProfileId = result.ProfileId,
                    ResultType = result.ResultType                
                };

                // Skips the separator page when it is dropped. A page missing from a result is
                // just left out.
                for (int i = sepData.Start + (firstPageRemoved ? 1 : 0); i <= sepData.End; i++)
                {
                    OcrPage page = result.Pages.FirstOrDefault(p => p.PageIndex == i);
                    if (page != null)
                    {
                        // Each taken page is given the range's first kept page index through
                        // ResetIndex.
                        page.ResetIndex(sepData.Start + (firstPageRemoved ? 1 : 0));
                        resultSeparted.Pages.Add(page);
                    }
                }

                results.Add(resultSeparted);
            }
            // Replaces the list rather than editing it, so the shared list from the parent medium
            // is only read.
            medium.OcrResults = results;
        }

        private void SeparateValidationImages(SeparationData sepData, WorkflowDocument doc, bool firstPageRemoved, Medium medium)
        {
            List<ValidationPage> images = new List<ValidationPage>();
            // Pages are taken by list position, so list position must equal page index, and End
            // must be within the list.
            if (medium.ValidationPages.Any())
            {
                int offset = sepData.Start + (firstPageRemoved ? 1 : 0);
                for (int i = offset; i <= sepData.End; i++)
                {
                    images.Add(medium.ValidationPages[i]);
                    // Rebases the index to the child. For example, Start 3, End 5 with the
                    // separator dropped gives offset 4, so pages 4 and 5 become 0 and 1. These
                    // ValidationPage objects are changed in place.
                    medium.ValidationPages[i].Index -= offset;
                }
            }
            medium.ValidationPages = images;
        }

        private void SeparateAlternatives(SeparationData sepData, WorkflowDocument doc, bool firstPageRemoved, int mediaIndex, bool createSubDoc, bool isLastChild, int lastSepEnd)
        {
            if (doc.ExtractionResults != null)
            {
                foreach (IExtractionResult field in doc.ExtractionResults.Results)
                {
                    foreach (IAlternative alt in field.Alternatives)
                    {
                        bool inRange = false;
                        // offset is the first kept page of the range, one past Start when the
                        // separator page is dropped.
                        int offset = sepData.Start + (firstPageRemoved ? 1 : 0);

                        if (createSubDoc)
                        {
                            // In a child document anything outside its range can't point at its
                            // pages, so it is cleared and skipped.
                            if (alt.PageIndex < offset || alt.PageIndex > sepData.End)
                            {
                                alt.Line = null;
                                alt.MediaIndex = 0;
                                alt.PageIndex = 0;
                                continue;
                            }
                        }

                        // An alternative found on the dropped separator page is cleared, because
                        // that page is not part of the result.
                        if (firstPageRemoved && alt.PageIndex == sepData.Start)
                        {
                            alt.Line = null;
                            alt.MediaIndex = 0;
                            alt.PageIndex = 0;
                        }

                        for (int j = offset; j <= sepData.End; j++)
                        {
                            // An in-range page is rebased to the start of the range. For example,
                            // offset 4 turns page 5 into 1 and sets the given media index.
                            if (alt.PageIndex == j)
                            {
                                //Update alternatives, but exclude deleted page.
                                alt.PageIndex = j - offset;
                                alt.MediaIndex = mediaIndex;
                                inRange = true;
                                break;
                            }
                        }

                        // If not in range and last child, set page index to 0
                        if (!inRange && isLastChild && alt.PageIndex > sepData.End)
                        {
                            // Only the last range clears alternatives past its End, since earlier
                            // ranges leave them for the ranges that follow.
                            alt.PageIndex = 0;
                            alt.MediaIndex = 0;
                            alt.Line = null;
                        }
                        //Remove alternative if it lies between the previous separation end and the start of this one
                        else if (!inRange && !createSubDoc && alt.PageIndex > lastSepEnd && alt.PageIndex < offset)
                        {
                            // Media-only example: the previous range ended at 5 and this one keeps
                            // pages from 8, so alternatives on pages 6 and 7 are cleared.
                            alt.PageIndex = 0;
                            alt.MediaIndex = 0;
                            alt.Line = null;
                        }
                    }
                }
            }
        }

        #endregion

        #endregion Functions

        public string ArchivedOrgPage { get; set; }

        private ICollection<ArchivedDocStruct> archivedMedia;
        public ICollection<ArchivedDocStruct> ArchivedMedia
        {
            get
            {
                // Created on first read, so callers always get a collection.
                if (archivedMedia == null)
                {
                    archivedMedia = new List<ArchivedDocStruct>();
                }
                return archivedMedia;
            }
            set
            {
                archivedMedia = value;
            }
        }

        /// <summary>
        /// Removes the archived media from this document and all child documents
        /// </summary>
        public void ClearArchivedMedia()
        {
            // Only the field is reset, so the next read of ArchivedMedia on any node in the
            // subtree gives a new empty list.
            archivedMedia = null;
            foreach (WorkflowDocument child in Children)
            {
                child.ClearArchivedMedia();
            }
        }

        public string Subject { get; set; }

        public string Body => null;

        public string BodyHtml => null;

        public string MessageID { get; set; }

        public MailAddress MessageFrom { get; set; }

        public List<MailAddress> MessageTo { get; set; }

        public List<MailAddress> MessageCC { get; set; }

        public DateTime? MessageDateReceived { get; set; }

        public MailAttachmentTypes MailAttachmentType { get; set; }


        public MelbeTor.Settings.SettingsProfile ExternalActivitySettings { get; set; }
        public bool IsZoneSelectionPagesConfirmed
        {
            get
            {
                // True only when every medium has all its validation pages confirmed. With no
                // media, All makes it true.
                return Media.All(p => p.IsZoneSelectionPagesConfirmed);
            }
        }

        /// <summary>
        /// Used for documents in readonly availability mode to allow for multiple selections of the checkboxes
        /// </summary>
        public bool IsSelectedForBulkOperation { get; set; }

        /// <summary>
        /// Error message if validation fails post archiving
        /// </summary>
        public ErrorNotification DocReviewErrDesc { get; set; }

        /// <summary>
        /// Provides validation statue post archiving
        /// </summary>
        public bool? IsDocReviewConfirmed { get; set; }
    }
}
