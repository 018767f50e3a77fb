/*
 * Finds files embedded in PDF, Word, Excel and PowerPoint documents and handles them according to
 * an EmbeddedFileHandling value: it can leave them in place, reject the document, write them out
 * next to the source, or strip them into a copy. Every public method runs the same sequence. It
 * validates the handling value, returns an empty list for Include, detects embedded content, and
 * throws for Error. It then writes each embedded file as "base-N.ext" with N counting from 1, and
 * finally puts either the source path (Parse) or a stripped "base-0.ext" copy (Clear,
 * ParseAndClear) at index 0. The Office methods first run the shared FileSanitizer on the source
 * file, once per Medium, using its IsSanitized flag.
 */
using Aspose.Pdf;
using Aspose.Cells;
using MelbeTor.Structures;
using Medium = MelbeTor.Structures.Medium;
using Newtonsoft.Json;
using Aspose.Words.Drawing;
using Aspose.Slides;
using Aspose.Pdf.Optimization;
using Aspose.Pdf.Annotations;
using Aspose.Words;

namespace MelbeTor
{
    /// <summary>
    /// Each returned pair maps a display name (the original or embedded file name) to the path of
    /// the file on disk.
    /// </summary>
    public class EmbeddedFileExtractor
    {
        /// <summary>
        /// Kept with the process id so the same reporting target reaches the sanitizer created in
        /// the constructor.
        /// </summary>
        IProgress<ProgressMessage> _progress;
        int _processId;
        FileSanitizer _fileSanitizer;

        public EmbeddedFileExtractor(IProgress<ProgressMessage> progress, int processId)
        {
            _progress = progress;
            _processId = processId;
            // One sanitizer instance serves every Office extraction call on this extractor, so it
            // shares this progress sink and process id.
            _fileSanitizer = new FileSanitizer(progress, processId, false);
        }

        /// <summary>
        /// True for the handling modes that write embedded files to disk; Clear alone removes them
        /// without extracting.
        /// </summary>
        private static bool ShouldExtract(EmbeddedFileHandling fileHandling)
            => fileHandling == EmbeddedFileHandling.Parse || fileHandling == EmbeddedFileHandling.ParseAndClear;

        /// <summary>
        /// True for the handling modes that produce a stripped copy; plain Parse keeps the source
        /// as it is.
        /// </summary>
        private static bool ShouldClear(EmbeddedFileHandling fileHandling)
            => fileHandling == EmbeddedFileHandling.ParseAndClear || fileHandling == EmbeddedFileHandling.Clear;

        private static void ValidateFileHandling(EmbeddedFileHandling fileHandling)
        {
            // Enum.IsDefined rejects integers cast to the enum that match no named member, so such
            // values fail here instead of falling through every branch and returning an empty or
            // partial list.
            if (!Enum.IsDefined(typeof(EmbeddedFileHandling), fileHandling))
                throw new InvalidOperationException("Unhandled file handling: " + fileHandling);
        }

        private static string GetClearedOutputPath(string fileName)
        {
            // GetDirectoryName returns null for a root path or a null argument; the empty fallback
            // makes the result a bare file name relative to the working directory.
            string? directory = Path.GetDirectoryName(fileName);
            if (directory == null)
                directory = string.Empty;
            string withoutExt = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName);
            // Suffix "-0" keeps the stripped copy apart from extracted files, which start at "-1".
            // Example: "C:\in\report.pdf" becomes "C:\in\report-0.pdf".
            return Path.Combine(directory, withoutExt + "-0" + ext);
        }

        /// <summary>
        /// returns a list of file paths from an extraction
        /// </summary>
        public List<KeyValuePair<string, string>> ExtractFilesPdfAspose(string fileName, EmbeddedFileHandling fileHandling, 
            string orgFileName, Medium medium)
        {
            List<KeyValuePair<string, string>> toReturn = new List<KeyValuePair<string, string>>();

            // Validation comes before the Include shortcut so an undefined value throws even
            // though it would otherwise return early.
            ValidateFileHandling(fileHandling);
            if (fileHandling == EmbeddedFileHandling.Include)
                return toReturn;

            // One counter spans document-level files and annotation attachments, so their output
            // names never repeat; FileMode.Create below overwrites any existing file with the same
            // name.
            int count = 1;
            string directory = Path.GetDirectoryName(fileName) ?? string.Empty;
            string baseFileName = Path.GetFileNameWithoutExtension(fileName);

            using var doc = new Aspose.Pdf.Document(fileName);
            EmbeddedFileCollection embeddedFiles = doc.EmbeddedFiles;

            // Collect file attachment annotations from all pages
            List<(Aspose.Pdf.Page page, FileAttachmentAnnotation annotation)> fileAnnotations = new();
            // Annotations are gathered once, together with their page, because the list serves
            // three uses: detection, extraction, and later deletion through that page's annotation
            // collection.
            foreach (var page in doc.Pages)
            {
                foreach (var annotation in page.Annotations)
                {
                    if (annotation is FileAttachmentAnnotation fileAnnot)
                        fileAnnotations.Add((page, fileAnnot));
                }
            }

            // A document with neither kind of attachment returns an empty list for every mode,
            // including Error, so nothing is copied or saved.
            if (embeddedFiles.Count == 0 && !fileAnnotations.Any())
                return toReturn;

            if (fileHandling == EmbeddedFileHandling.Error)
                throw new InvalidOperationException("The document contains embedded files.");

            if (ShouldExtract(fileHandling))
            {
                // Extract document-level embedded files
                foreach (FileSpecification embeddedFile in embeddedFiles)
                {
                    // The output extension comes from the embedded file's own name. Example: with
                    // source "report.pdf", a first embedded "data.xlsx" becomes "report-1.xlsx".
                    string ext = Path.GetExtension(embeddedFile.Name);
                    string outputFileName = $"{baseFileName}-{count}{ext}";
                    string outputPath = Path.Combine(directory, outputFileName);

                    using (Stream embeddedFileStream = embeddedFile.Contents)
                    {
                        using (FileStream outputStream = new FileStream(outputPath, FileMode.Create, FileAccess.Write))
                            embeddedFileStream.CopyTo(outputStream);
                    }
                    toReturn.Add(new KeyValuePair<string, string>(embeddedFile.Name, outputPath));
                    count++;
                }

                // Extract annotation-based file attachments
                foreach (var (_, fileAnnot) in fileAnnotations)
                {
                    string ext = Path.GetExtension(fileAnnot.File.Name);
                    string outputFileName = $"{baseFileName}-{count}{ext}";
                    string outputPath = Path.Combine(directory, outputFileName);

                    using (Stream annotFileStream = fileAnnot.File.Contents)
                    {
                        using (FileStream outputStream = new FileStream(outputPath, FileMode.Create, FileAccess.Write))
                            annotFileStream.CopyTo(outputStream);
                    }
                    toReturn.Add(new KeyValuePair<string, string>(fileAnnot.File.Name, outputPath));
                    count++;
                }
            }

            if (fileHandling == EmbeddedFileHandling.Parse)
            {
                // For Parse, the untouched source goes first so callers can treat index 0 as the
                // document to keep and the rest as extracted children.
                toReturn.Insert(0, new KeyValuePair<string, string>(orgFileName, fileName));
                return toReturn;
            }

            if (ShouldClear(fileHandling))
            {
                string clearedOutputPath = GetClearedOutputPath(fileName);
                // The cleared path is listed before the save below runs, so if saving throws, the
                // list is never returned.
                toReturn.Insert(0, new KeyValuePair<string, string>(orgFileName, clearedOutputPath));

                // Remove file attachment annotations
                foreach (var (page, fileAnnot) in fileAnnotations)
                    page.Annotations.Delete(fileAnnot);

                embeddedFiles.Delete();
                // Optimizing after the deletions drops objects and streams that are no longer
                // referenced, so the removed file data is left out of the saved copy.
                doc.OptimizeResources(new OptimizationOptions { RemoveUnusedObjects = true, RemoveUnusedStreams = true });
                doc.Save(clearedOutputPath);
            }

            return toReturn;
        }

        /// <summary>
        /// returns a list of file paths from an extraction
        /// </summary>
        public List<KeyValuePair<string, string>> ExtractFilesPdfFoxit(string fileName, EmbeddedFileHandling fileHandling, string orgFileName)
        {
            List<KeyValuePair<string, string>> toReturn = new List<KeyValuePair<string, string>>();

            ValidateFileHandling(fileHandling);
            if (fileHandling == EmbeddedFileHandling.Include)
                return toReturn;

            int count = 1;
            string directory = Path.GetDirectoryName(fileName) ?? string.Empty;
            string baseName = Path.GetFileNameWithoutExtension(fileName);

            // The Foxit engine is initialized before any PDFDoc is created.
            FoxitInitializer.InitializeEngine();

            using foxit.pdf.PDFDoc doc = new foxit.pdf.PDFDoc(fileName);
            // A non-success error code becomes an exception that names the file and the code, so a
            // document that fails to load never reaches detection.
            foxit.common.ErrorCode ec = doc.Load(null);
            if (ec != foxit.common.ErrorCode.e_ErrSuccess)
                throw new Exception($"Error loading pdf in EmbeddedFileExtractor [{fileName}] Error: {ec}");

            bool hasFileAttachments;
            // Entries in the document's attachment name tree count for detection even when they
            // are not embedded, so Error can throw for a document whose entries the extraction
            // loop would skip.
            using (foxit.pdf.Attachments attachments = new foxit.pdf.Attachments(doc, new foxit.pdf.objects.PDFNameTree()))
                hasFileAttachments = attachments.GetCount() > 0;

            // The loop condition stops the page scan once an attachment is found, and the inner
            // break ends the annotation scan on that page.
            for (int i = 0; i < doc.GetPageCount() && !hasFileAttachments; i++)
            {
                using foxit.pdf.PDFPage page = doc.GetPage(i);
                for (int a = 0; a < page.GetAnnotCount(); a++)
                {
                    using foxit.pdf.annots.Annot annot = page.GetAnnot(a);
                    if (annot.GetType() == foxit.pdf.annots.Annot.Type.e_FileAttachment)
                    {
                        hasFileAttachments = true;
                        break;
                    }
                }
            }

            if (!hasFileAttachments)
                return toReturn;

            if (fileHandling == EmbeddedFileHandling.Error)
                throw new InvalidOperationException("The document contains embedded files.");

            if (ShouldExtract(fileHandling))
            {
                // Extract document-level embedded files
                using (foxit.pdf.Attachments docAttachments = new foxit.pdf.Attachments(doc, new foxit.pdf.objects.PDFNameTree()))
                {
                    int docAttachmentCount = docAttachments.GetCount();
                    for (int i = 0; i < docAttachmentCount; i++)
                    {
                        string key = docAttachments.GetKey(i);
                        using foxit.pdf.FileSpec fileSpec = docAttachments.GetEmbeddedFile(key);
                        // Empty or non-embedded file specifications are skipped without using a
                        // number, so the numbering stays continuous.
                        if (fileSpec.IsEmpty() || !fileSpec.IsEmbedded())
                            continue;

                        string ext = Path.GetExtension(fileSpec.GetFileName());
                        string outputFileName = $"{baseName}-{count}{ext}";
                        string outputPath = Path.Combine(directory, outputFileName);

                        // ExportToFile reports failure through its return value. It is turned into
                        // an IOException, and files already written by earlier iterations stay on
                        // disk.
                        if (!fileSpec.ExportToFile(outputPath))
                            throw new IOException($"Unable to extract embedded file '{fileSpec.GetFileName()}'.");

                        toReturn.Add(new KeyValuePair<string, string>(fileSpec.GetFileName(), outputPath));
                        count++;
                    }
                }

                // Extract annotation-based file attachments
                for (int i = 0; i < doc.GetPageCount(); i++)
                {
                    using foxit.pdf.PDFPage page = doc.GetPage(i);
                    int annotCount = page.GetAnnotCount();
                    for (int a = 0; a < annotCount; a++)
                    {
                        using foxit.pdf.annots.Annot annot = page.GetAnnot(a);
                        if (annot.GetType() == foxit.pdf.annots.Annot.Type.e_FileAttachment)
                        {
                            using foxit.pdf.annots.FileAttachment fileAnnot = new foxit.pdf.annots.FileAttachment(annot);
                            using foxit.pdf.FileSpec fileSpec = fileAnnot.GetFileSpec();
                            // Attachments that only reference an external file have nothing to
                            // export and are skipped.
                            if (!fileSpec.IsEmbedded())
                                continue;

                            string ext = Path.GetExtension(fileSpec.GetFileName());
                            string outputFileName = $"{baseName}-{count}{ext}";
                            string outputPath = Path.Combine(directory, outputFileName);

                            if (!fileSpec.ExportToFile(outputPath))
                                throw new IOException($"Unable to extract embedded file '{fileSpec.GetFileName()}'.");

                            toReturn.Add(new KeyValuePair<string, string>(fileSpec.GetFileName(), outputPath));
                            count++;
                        }
                    }
                }
            }

            if (fileHandling == EmbeddedFileHandling.Parse)
            {
                // Same contract as the other formats: with Parse, the source path leads the list
                // followed by the extracted files.
                toReturn.Insert(0, new KeyValuePair<string, string>(orgFileName, fileName));
                return toReturn;
            }

            if (ShouldClear(fileHandling))
            {
                string clearedOutputPath = GetClearedOutputPath(fileName);
                toReturn.Insert(0, new KeyValuePair<string, string>(orgFileName, clearedOutputPath));

                // Remove file attachment annotations
                for (int i = 0; i < doc.GetPageCount(); i++)
                {
                    using foxit.pdf.PDFPage page = doc.GetPage(i);
                    int annotCount = page.GetAnnotCount();
                    // Iterating backwards keeps the indices of annotations not yet visited valid
                    // after RemoveAnnot shifts later entries down.
                    for (int a = annotCount - 1; a >= 0; a--)
                    {
                        using foxit.pdf.annots.Annot annot = page.GetAnnot(a);
                        if (annot.GetType() == foxit.pdf.annots.Annot.Type.e_FileAttachment)
                            page.RemoveAnnot(annot);
                    }
                }

                using (foxit.pdf.Attachments docAttachmentsForRemoval = new foxit.pdf.Attachments(doc, new foxit.pdf.objects.PDFNameTree()))
                    docAttachmentsForRemoval.RemoveAllEmbeddedFiles();
                // The stripped document goes to the "-0" path, and the source file on disk stays
                // unmodified.
                doc.SaveAs(clearedOutputPath, (int)foxit.pdf.PDFDoc.SaveFlags.e_SaveFlagNoOriginal);
            }

            return toReturn;
        }

        /// <summary>
        /// returns a list of file paths from an extraction
        /// </summary>
        public List<KeyValuePair<string, string>> ExtractFilesWord(string fileName, EmbeddedFileHandling fileHandling, string orgFileName, Medium medium)
        {
            List<KeyValuePair<string, string>> toReturn = new List<KeyValuePair<string, string>>();

            ValidateFileHandling(fileHandling);
            if (fileHandling == EmbeddedFileHandling.Include)
                return toReturn;

            int count = 1;
            // Sanitization rewrites the source file before it is loaded, so the loaded document
            // and every extracted object come from the sanitized content; the Medium flag keeps a
            // second call on the same medium from sanitizing again.
            if (!medium.IsSanitized)
            {
                _fileSanitizer.SanitizeDocument(fileName);
                medium.IsSanitized = true;
            }
            string directory = Path.GetDirectoryName(fileName) ?? string.Empty;
            string baseFileName = Path.GetFileNameWithoutExtension(fileName);
            Aspose.Words.Document doc = new Aspose.Words.Document(fileName);

            // Any shape carrying an OleFormat counts as an embedded object, searching all nodes
            // deeply, including nested ones.
            List<Aspose.Words.Drawing.Shape> embeddedObjects = doc.GetChildNodes(NodeType.Shape, true).OfType<Aspose.Words.Drawing.Shape>()
                .Where(shape => shape.OleFormat != null).ToList();

            // An empty list means there is nothing to report, and the document is not resaved.
            if (!embeddedObjects.Any())
                return toReturn;

            if (fileHandling == EmbeddedFileHandling.Error)
                throw new InvalidOperationException("The document contains embedded files.");

            if (ShouldExtract(fileHandling))
            {
                foreach (var oleShape in embeddedObjects)
                {
                    // SuggestedExtension is passed through GetExtension, so a value such as
                    // ".xlsx" stays ".xlsx" and a value without a dot yields no extension.
                    string ext = Path.GetExtension(oleShape.OleFormat.SuggestedExtension);
                    string outputFileName = $"{baseFileName}-{count}{ext}";
                    string outputPath = Path.Combine(directory, outputFileName);
                    using (FileStream stream = new FileStream(outputPath, FileMode.Create))
                        oleShape.OleFormat.Save(stream);
                    // The display name falls back in order: SuggestedFileName, then IconCaption,
                    // then "OleObject_N" plus the extension. Example: the third object with no
                    // names and ".docx" becomes "OleObject_3.docx".
                    string suggestedName = string.IsNullOrWhiteSpace(oleShape.OleFormat.SuggestedFileName)
                        ? oleShape.OleFormat.IconCaption : oleShape.OleFormat.SuggestedFileName;
                    if (string.IsNullOrWhiteSpace(suggestedName))
                        suggestedName = $"OleObject_{count}{ext}";

                    toReturn.Add(new KeyValuePair<string, string>(suggestedName, outputPath));
                    count++;
                }
            }

            if (fileHandling == EmbeddedFileHandling.Parse)
            {
                toReturn.Insert(0, new KeyValuePair<string, string>(orgFileName, fileName));
                return toReturn;
            }

            if (ShouldClear(fileHandling))
            {
                string clearedOutputPath = GetClearedOutputPath(fileName);
                toReturn.Insert(0, new KeyValuePair<string, string>(orgFileName, clearedOutputPath));

                // Shapes collected before extraction are removed from the same loaded document, so
                // the saved copy matches what was detected.
                foreach (var oleShape in embeddedObjects)
                    oleShape.Remove();

                // The save format follows the extension of the cleared path, which keeps the
                // source's extension.
                doc.Save(clearedOutputPath);
            }

            return toReturn;
        }

        /// <summary>
        /// returns a list of file paths from an extraction
        /// </summary>
        public List<KeyValuePair<string, string>> ExtractFilesExcel(string fileName, EmbeddedFileHandling fileHandling, string orgFileName, Medium medium)
        {
            List<KeyValuePair<string, string>> toReturn = new List<KeyValuePair<string, string>>();

            ValidateFileHandling(fileHandling);
            if (fileHandling == EmbeddedFileHandling.Include)
                return toReturn;

            int count = 1;
            string directory = Path.GetDirectoryName(fileName) ?? string.Empty;
            string baseFileName = Path.GetFileNameWithoutExtension(fileName);

            if (!medium.IsSanitized)
            {
                // Workbook sanitization follows the same once-per-medium rule as documents, and it
                // runs before the workbook is opened.
                _fileSanitizer.SanitizeWorkbook(fileName);
                medium.IsSanitized = true;
            }
            using Workbook workbook = new Workbook(fileName);

            bool hasEmbeddedObjectInWorkbook = false;
            // Detection stops at the first worksheet that has any OLE object; extraction below
            // walks every sheet.
            foreach (Worksheet sheet in workbook.Worksheets)
            {
                if (sheet.OleObjects.Count > 0)
                {
                    hasEmbeddedObjectInWorkbook = true;
                    break;
                }
            }

            if (!hasEmbeddedObjectInWorkbook)
                return toReturn;

            if (fileHandling == EmbeddedFileHandling.Error)
                throw new InvalidOperationException("The document contains embedded files.");

            if (ShouldExtract(fileHandling))
            {
                foreach (Worksheet sheet in workbook.Worksheets)
                {
                    foreach (Aspose.Cells.Drawing.OleObject ole in sheet.OleObjects)
                    {
                        // The extension and display name both come from ObjectSourceFullName, so
                        // an object whose source name has no extension is written without one.
                        string ext = Path.GetExtension(ole.ObjectSourceFullName);
                        string outputFileName = $"{baseFileName}-{count}{ext}";
                        string outputPath = Path.Combine(directory, outputFileName);
                        // The raw object bytes are written as they are, replacing any existing
                        // file with that name.
                        File.WriteAllBytes(outputPath, ole.ObjectData);

                        // Numbering runs across sheets. Example: two objects on sheet one and one
                        // on sheet two give "-1", "-2" and "-3".
                        toReturn.Add(new KeyValuePair<string, string>(ole.ObjectSourceFullName, outputPath));
                        count++;
                    }
                }
            }

            if (fileHandling == EmbeddedFileHandling.Parse)
            {
                toReturn.Insert(0, new KeyValuePair<string, string>(orgFileName, fileName));
                return toReturn;
            }

            if (ShouldClear(fileHandling))
            {
                string clearedOutputPath = GetClearedOutputPath(fileName);

                toReturn.Insert(0, new KeyValuePair<string, string>(orgFileName, clearedOutputPath));

                // Clearing every sheet's collection removes all OLE objects, matching the
                // workbook-wide detection.
                foreach (Worksheet sheet in workbook.Worksheets)
                    sheet.OleObjects.Clear();

                // The cleared workbook is saved to the "-0" path; the source stays as sanitized.
                workbook.Save(clearedOutputPath);
            }

            return toReturn;
        }

        /// <summary>
        /// returns a list of file paths from an extraction
        /// </summary>
        public List<KeyValuePair<string, string>> ExtractFilesPpt(string fileName, EmbeddedFileHandling fileHandling, string orgFileName, Medium medium)
        {
            List<KeyValuePair<string, string>> toReturn = new List<KeyValuePair<string, string>>();

            ValidateFileHandling(fileHandling);
            if (fileHandling == EmbeddedFileHandling.Include)
                return toReturn;

            int count = 1;
            string directory = Path.GetDirectoryName(fileName) ?? string.Empty;
            string baseFileName = Path.GetFileNameWithoutExtension(fileName);
            // Presentation sanitization uses the shared once-per-medium flag, like the other
            // Office formats.
            if (!medium.IsSanitized)
            {
                _fileSanitizer.SanitizePresentation(fileName);
                medium.IsSanitized = true;
            }
            using Presentation presentation = new Presentation(fileName);

            // Only frames with actual embedded bytes count, so frames whose embedded data or its
            // file data is null neither trigger detection nor get extracted.
            List<OleObjectFrame> embeddedObjects = presentation.Slides.SelectMany(slide => slide.Shapes.OfType<OleObjectFrame>())
                .Where(frame => frame.EmbeddedData?.EmbeddedFileData != null).ToList();

            if (!embeddedObjects.Any())
                return toReturn;

            if (fileHandling == EmbeddedFileHandling.Error)
                throw new InvalidOperationException("The document contains embedded files.");

            if (ShouldExtract(fileHandling))
            {
                foreach (OleObjectFrame oleFrame in embeddedObjects)
                {
                    // EmbeddedFileExtension supplies the output extension; the display key below
                    // is the frame's shape name, not a file name.
                    string ext = Path.GetExtension(oleFrame.EmbeddedData.EmbeddedFileExtension);
                    string outputFileName = $"{baseFileName}-{count}{ext}";
                    string outputPath = Path.Combine(directory, outputFileName);
                    using (FileStream fileStream = new FileStream(outputPath, FileMode.Create, FileAccess.Write))
                    {
                        // The full byte array is written in one call.
                        byte[] dataBuffer = oleFrame.EmbeddedData.EmbeddedFileData;
                        fileStream.Write(dataBuffer, 0, dataBuffer.Length);
                    }
                    toReturn.Add(new KeyValuePair<string, string>(oleFrame.Name, outputPath));
                    count++;
                }
            }

            if (fileHandling == EmbeddedFileHandling.Parse)
            {
                toReturn.Insert(0, new KeyValuePair<string, string>(orgFileName, fileName));
                return toReturn;
            }

            if (ShouldClear(fileHandling))
            {
                string clearedOutputPath = GetClearedOutputPath(fileName);
                toReturn.Insert(0, new KeyValuePair<string, string>(orgFileName, clearedOutputPath));

                // Removal is recomputed per slide and takes every OleObjectFrame, including frames
                // skipped during detection because they had no embedded data.
                foreach (var slide in presentation.Slides)
                {
                    // Copying to a list first avoids changing the shape collection while
                    // enumerating it.
                    var framesToRemove = slide.Shapes.OfType<OleObjectFrame>().ToList();
                    foreach (var frame in framesToRemove)
                        slide.Shapes.Remove(frame);
                }

                // The copy is always written in PPTX format, whatever extension the cleared path
                // carries.
                presentation.Save(clearedOutputPath, Aspose.Slides.Export.SaveFormat.Pptx);
            }

            return toReturn;
        }
    }
}
