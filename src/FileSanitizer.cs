/*
 * Removes macros and other active or outside-linked content from presentations, workbooks and Word
 * documents, and reports each step to an optional progress sink tagged with a process id. Each of
 * the three Sanitize methods follows the same path. It checks the path and returns names already
 * ending in "_san" untouched. It loads the file with the matching Aspose library and runs
 * independent removal steps, each of which catches and reports its own errors. It saves a "_san"
 * copy beside the input only when a step changed something, and otherwise returns the input path.
 * HTML work goes to a helper built in the constructor over a context that shares this instance's
 * progress sink, process id and safe-mode flag.
 */
using System.IO.Compression;
using MelbeTor.FileSanitizers;
using MelbeTor.Structures;

namespace MelbeTor;

public class FileSanitizer
{
    /// <summary>
    /// Sanitization levels; within this class only High is used, passed into the shared context by
    /// the constructor.
    /// </summary>
    public enum SanitationModes
    {
        High,
        Medium,
        Low,
        None
    }

    /// <summary>
    /// Created once per instance over _ctx; SanitizeHtml forwards every call to it.
    /// </summary>
    private readonly HtmlSanitizer _html;

    /// <summary>
    /// May be null; every report below goes through ?. so a null sink silences messages without
    /// failing the work.
    /// </summary>
    private IProgress<ProgressMessage> _progress;

    /// <summary>
    /// Stamped on every progress message this instance sends, so a consumer can tell concurrent
    /// sanitizations apart.
    /// </summary>
    private int _processId;

    /// <summary>
    /// Controls two paths: SafeExecute's exception filter and whether CheckAsposeInitialization
    /// rethrows.
    /// </summary>
    private bool _safeMode;
    private readonly SanitizationContext _ctx;

    /// <summary>
    /// Fields are assigned before the context and HTML sanitizer are built, since both read them.
    /// Outside safe mode the constructor itself throws when the Aspose probe fails, so no instance
    /// exists without working Cells and Slides libraries.
    /// </summary>
    public FileSanitizer(IProgress<ProgressMessage> progress, int processId, bool safeMode = false)
    {
        _progress = progress;
        _processId = processId;
        _safeMode = safeMode;

        _ctx = new SanitizationContext(_progress, _processId, SanitationModes.High, _safeMode);
        _html = new HtmlSanitizer(_ctx);

        if (_safeMode)
        {
            // In safe mode the probe's own catch does not rethrow, so this wrapper only sees
            // exceptions raised outside that catch, such as from the report calls inside it.
            SafeExecute(() => { CheckAsposeInitialization(); }, "Aspose initialization check");
        }
        else
        {
            CheckAsposeInitialization();
        }
    }

    /// <summary>
    /// The when (_safeMode) filter is checked before unwinding: outside safe mode nothing is caught
    /// and the exception propagates with its stack unchanged, while in safe mode it becomes one
    /// Error message naming operationName and execution continues.
    /// </summary>
    private void SafeExecute(Action action, string operationName)
    {
        try
        {
            action();
        }
        catch (Exception ex) when (_safeMode)
        {
            _progress?.Report(new ProgressMessage(
                $"Safe mode: Skipping {operationName} due to error: {ex.Message}",
                _processId, ProgressTypes.Error));
        }
    }

    private void CheckAsposeInitialization()
    {
        try
        {
            // Building and disposing an empty Workbook and an empty Presentation is the probe: if
            // either library cannot construct an object, the exception lands in the catch below.
            using (var wb = new Aspose.Cells.Workbook()) { }
            using (var pres = new Aspose.Slides.Presentation()) { }
            _progress?.Report(new ProgressMessage(
                "Aspose libraries initialized successfully",
                _processId, ProgressTypes.Information));
        }
        catch (Exception ex)
        {
            _progress?.Report(new ProgressMessage(
                $"Warning: Aspose library initialization issue: {ex.Message}",
                _processId, ProgressTypes.Error));
            // After the warning is reported, the exception is rethrown unless safe mode is on.
            if (!_safeMode)
                throw;
        }
    }

    /// <summary>
    /// isFile is passed through unchanged; all HTML rules live in the helper.
    /// </summary>
    public string SanitizeHtml(string htmlContent, bool isFile = false)
    {
        return _html.SanitizeHtml(htmlContent, isFile);
    }

    /// <summary>
    /// Sanitizes a PowerPoint presentation by removing macros and text hyperlinks
    /// </summary>
    /// <param name="fileName">The path of the file to sanitize</param>
    /// <returns>The path of the sanitized file</returns>
    public string SanitizePresentation(string fileName)
    {
        try
        {
            // These checks throw inside the outer try, so an empty name or missing file is also
            // reported by the outer catch before it reaches the caller.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("Filename cannot be null or empty", nameof(fileName));

            if (!File.Exists(fileName))
                throw new FileNotFoundException($"Presentation file not found: {fileName}");

            // A file name ending in "_san" before its extension is treated as already sanitized
            // and returned untouched, which stops a sanitized output from being processed again
            // into "_san_san".
            if (Path.GetFileNameWithoutExtension(fileName).EndsWith("_san"))
                return fileName;

            bool changes = false;
            // Output goes beside the input, e.g. "C:\in\deck.ppt" becomes "C:\in\deck_san.pptx",
            // as it is always saved as Pptx; the temp folder is used only when the path has no
            // directory part. An existing file of that name is overwritten on save.
            string outputPath = Path.Combine(
                Path.GetDirectoryName(fileName) ?? Path.GetTempPath(),
                $"{Path.GetFileNameWithoutExtension(fileName)}_san.pptx");

            _progress?.Report(new ProgressMessage($"Starting sanitization of presentation: {fileName}",
                _processId, ProgressTypes.Information));

            // The using block disposes the presentation on every exit, including the early return
            // after a successful save and a rethrow from a failed save.
            using (var presentation = new Aspose.Slides.Presentation(fileName))
            {
                try
                {
                    // Each removal step has its own try, so a failure in one is reported and the
                    // next step still runs; changes becomes true only after a step has actually
                    // modified the file.
                    if (presentation.VbaProject != null)
                    {
                        presentation.VbaProject = null;
                        changes = true;
                        _progress?.Report(new ProgressMessage("Removed macros from the presentation.",
                            _processId, ProgressTypes.Error));
                    }
                }
                catch (Exception ex)
                {
                    _progress?.Report(new ProgressMessage($"Error removing VBA project: {ex.Message}",
                        _processId, ProgressTypes.Error));
                }

                try
                {
                    // The hyperlink query serves only as a gate: when it finds no link, the slides
                    // are not walked at all. When it finds any, the loop below clears only
                    // HyperlinkClick on text portions inside AutoShapes.
                    var hyperlinks = presentation.HyperlinkQueries?.GetAnyHyperlinks();
                    if (hyperlinks != null && hyperlinks.Any())
                    {
                        foreach (var slide in presentation.Slides)
                        {
                            if (slide?.Shapes == null)
                                continue;

                            // Each shape gets its own try, so an error is reported with its slide
                            // number and the remaining shapes on that slide are still processed.
                            var shapes = slide.Shapes.ToList();
                            foreach (var shape in shapes)
                            {
                                try
                                {
                                    if (shape is Aspose.Slides.AutoShape autoShape &&
                                        autoShape.TextFrame?.Paragraphs != null)
                                    {
                                        foreach (var paragraph in autoShape.TextFrame.Paragraphs)
                                        {
                                            if (paragraph?.Portions == null)
                                                continue;

                                            foreach (var portion in paragraph.Portions)
                                            {
                                                if (portion?.PortionFormat?.HyperlinkClick != null)
                                                {
                                                    // Setting HyperlinkClick to null detaches the link
                                                    // and keeps the text. One message is sent per
                                                    // cleared portion, so a slide with three linked runs
                                                    // yields three messages.
                                                    portion.PortionFormat.HyperlinkClick = null;
                                                    changes = true;
                                                    _progress?.Report(new ProgressMessage(
                                                        $"Removed hyperlink from slide {slide.SlideNumber}.",
                                                        _processId, ProgressTypes.Error));
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _progress?.Report(new ProgressMessage(
                                        $"Error processing shape on slide {slide.SlideNumber}: {ex.Message}",
                                        _processId, ProgressTypes.Error));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _progress?.Report(new ProgressMessage($"Error removing hyperlinks: {ex.Message}",
                        _processId, ProgressTypes.Error));
                }

                // When no step changed anything, nothing is written. A failed save is reported
                // here, reported again by the outer catch, and rethrown, so the caller never
                // receives a path to a file that was not saved.
                if (changes)
                {
                    try
                    {
                        presentation.Save(outputPath, Aspose.Slides.Export.SaveFormat.Pptx);
                        _progress?.Report(new ProgressMessage($"Sanitized presentation saved to: {outputPath}",
                            _processId, ProgressTypes.Information));
                        return outputPath;
                    }
                    catch (Exception ex)
                    {
                        _progress?.Report(new ProgressMessage($"Error saving sanitized presentation: {ex.Message}",
                            _processId, ProgressTypes.Error));
                        throw;
                    }
                }
            }

            // Reached only when changes stayed false. The caller gets the input path back, just as
            // for "_san" names.
            _progress?.Report(new ProgressMessage($"No sanitization needed for presentation: {fileName}",
                _processId, ProgressTypes.Information));
            return fileName;
        }
        catch (Exception ex)
        {
            _progress?.Report(new ProgressMessage($"Error sanitizing presentation '{fileName}': {ex.Message}",
                _processId, ProgressTypes.Error));
            throw;
        }
    }

    /// <summary>
    /// Sanitizes an Excel workbook by removing macros, OLE objects, external formula references,
    /// hidden worksheets and named ranges
    /// </summary>
    /// <param name="fileName">The path of the file to sanitize</param>
    /// <returns>The path of the sanitized file</returns>
    public string SanitizeWorkbook(string fileName)
    {
        try
        {
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("Filename cannot be null or empty", nameof(fileName));

            if (!File.Exists(fileName))
                throw new FileNotFoundException($"Workbook file not found: {fileName}");

            // Same "_san" rule as for presentations, so an output of this method is never
            // processed a second time.
            if (Path.GetFileNameWithoutExtension(fileName).EndsWith("_san"))
                return fileName;

            bool changes = false;
            // Unlike presentations, the output keeps the input's extension, e.g. "C:\in\book.xlsm"
            // becomes "C:\in\book_san.xlsm".
            string outputPath = Path.Combine(
                Path.GetDirectoryName(fileName) ?? Path.GetTempPath(),
                $"{Path.GetFileNameWithoutExtension(fileName)}_san{Path.GetExtension(fileName)}");

            _progress?.Report(new ProgressMessage($"Starting sanitization of workbook: {fileName}",
                _processId, ProgressTypes.Information));

            using (var workbook = new Aspose.Cells.Workbook(fileName))
            {
                try
                {
                    // Macro removal runs first and is independent of the later steps; a failure
                    // here still lets OLE, formula, sheet and name cleanup proceed.
                    if (workbook.HasMacro)
                    {
                        workbook.RemoveMacro();
                        changes = true;
                        _progress?.Report(new ProgressMessage("Removed macros from the Excel workbook.",
                            _processId, ProgressTypes.Information));
                    }
                }
                catch (Exception ex)
                {
                    _progress?.Report(new ProgressMessage($"Error removing macros: {ex.Message}",
                        _processId, ProgressTypes.Error));
                }

                try
                {
                    if (workbook.Worksheets != null)
                    {
                        foreach (var worksheet in workbook.Worksheets)
                        {
                            if (worksheet?.OleObjects == null)
                                continue;

                            // The loop walks backwards so RemoveAt(i) does not shift indices still
                            // to be visited. For example, with three objects, removing index 2
                            // leaves indices 0 and 1 in place for the next passes.
                            for (int i = worksheet.OleObjects.Count - 1; i >= 0; i--)
                            {
                                try
                                {
                                    var oleObj = worksheet.OleObjects[i];
                                    // Only objects whose FileFormatType is Unknown are removed;
                                    // embedded objects with a recognised format stay in the sheet.
                                    if (oleObj != null && oleObj.FileFormatType == Aspose.Cells.FileFormatType.Unknown)
                                    {
                                        worksheet.OleObjects.RemoveAt(i);
                                        changes = true;
                                        _progress?.Report(new ProgressMessage(
                                            $"Removed embedded OLE object from sheet '{worksheet.Name}'.",
                                            _processId, ProgressTypes.Information));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _progress?.Report(new ProgressMessage(
                                        $"Error removing OLE object from sheet '{worksheet.Name}': {ex.Message}",
                                        _processId, ProgressTypes.Error));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _progress?.Report(new ProgressMessage($"Error processing OLE objects: {ex.Message}",
                        _processId, ProgressTypes.Error));
                }

                try
                {
                    if (workbook.Worksheets != null)
                    {
                        foreach (var worksheet in workbook.Worksheets)
                        {
                            if (worksheet?.Cells == null)
                                continue;

                            // Matches are collected first and rewritten after the enumeration
                            // ends, so the cell collection is not modified while it is being
                            // iterated.
                            var cellsToUpdate = new List<(int Row, int Col, object Value)>();

                            foreach (Aspose.Cells.Cell cell in worksheet.Cells)
                            {
                                try
                                {
                                    // A formula with a bracketed book name before a sheet name and "!"
                                    // is treated as an external reference, e.g. "=[book.xlsx]Sheet1!A1"
                                    // or "='C:\in\[book.xlsx]Sheet 1'!A1"; table references such as
                                    // "Table1[Amount]" are internal and stay.
                                    if (cell != null && cell.IsFormula && 
                                        !string.IsNullOrEmpty(cell.Formula) &&
                                        System.Text.RegularExpressions.Regex.IsMatch(cell.Formula, @"\](?:[\w.]*|[^'\[\]]*')!"))
                                    {
                                        // The cell's Value is captured here and later written back
                                        // in place of its formula.
                                        cellsToUpdate.Add((cell.Row, cell.Column, cell.Value));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _progress?.Report(new ProgressMessage(
                                        $"Error checking cell formula in sheet '{worksheet.Name}': {ex.Message}",
                                        _processId, ProgressTypes.Error));
                                }
                            }

                            foreach (var (row, col, value) in cellsToUpdate)
                            {
                                try
                                {
                                    // PutValue overwrites the formula with the captured value. For
                                    // example, a cell "=[book.xlsx]Sheet1!A1" holding 42 becomes
                                    // the constant 42. changes is set once per cell written
                                    // successfully.
                                    worksheet.Cells[row, col].PutValue(value);
                                    changes = true;
                                }
                                catch (Exception ex)
                                {
                                    _progress?.Report(new ProgressMessage(
                                        $"Error updating cell in sheet '{worksheet.Name}': {ex.Message}",
                                        _processId, ProgressTypes.Error));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _progress?.Report(new ProgressMessage($"Error processing formulas: {ex.Message}",
                        _processId, ProgressTypes.Error));
                }

                try
                {
                    if (workbook.Worksheets != null)
                    {
                        // The loop runs backwards for the same index-shift reason as the OLE loop.
                        // The name is read before RemoveAt so the message can still use it, with
                        // "Sheet{i}" as the fallback when Name is null.
                        for (int i = workbook.Worksheets.Count - 1; i >= 0; i--)
                        {
                            try
                            {
                                var worksheet = workbook.Worksheets[i];
                                if (worksheet != null && !worksheet.IsVisible)
                                {
                                    string sheetName = worksheet.Name ?? $"Sheet{i}";
                                    workbook.Worksheets.RemoveAt(i);
                                    changes = true;
                                    _progress?.Report(new ProgressMessage(
                                        $"Removed hidden worksheet '{sheetName}'.",
                                        _processId, ProgressTypes.Information));
                                }
                            }
                            catch (Exception ex)
                            {
                                _progress?.Report(new ProgressMessage(
                                    $"Error removing hidden worksheet at index {i}: {ex.Message}",
                                    _processId, ProgressTypes.Error));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _progress?.Report(new ProgressMessage($"Error processing hidden worksheets: {ex.Message}",
                        _processId, ProgressTypes.Error));
                }

                try
                {
                    // Clear drops every defined name at once, and only when at least one exists,
                    // so a workbook without names does not set changes.
                    if (workbook.Worksheets?.Names != null && workbook.Worksheets.Names.Count > 0)
                    {
                        workbook.Worksheets.Names.Clear();
                        changes = true;
                        _progress?.Report(new ProgressMessage("Removed named ranges from the workbook.",
                            _processId, ProgressTypes.Information));
                    }
                }
                catch (Exception ex)
                {
                    _progress?.Report(new ProgressMessage($"Error removing named ranges: {ex.Message}",
                        _processId, ProgressTypes.Error));
                }

                // Same save rule as for presentations. Save is given only the output path, so the
                // output takes the input's extension.
                if (changes)
                {
                    try
                    {
                        workbook.Save(outputPath);
                        _progress?.Report(new ProgressMessage($"Sanitized workbook saved to: {outputPath}",
                            _processId, ProgressTypes.Information));
                        return outputPath;
                    }
                    catch (Exception ex)
                    {
                        _progress?.Report(new ProgressMessage($"Error saving sanitized workbook: {ex.Message}",
                            _processId, ProgressTypes.Error));
                        throw;
                    }
                }
            }

            _progress?.Report(new ProgressMessage($"No sanitization needed for workbook: {fileName}",
                _processId, ProgressTypes.Information));
            return fileName;
        }
        catch (Exception ex)
        {
            _progress?.Report(new ProgressMessage($"Error sanitizing workbook '{fileName}': {ex.Message}",
                _processId, ProgressTypes.Error));
            throw;
        }
    }

    /// <summary>
    /// Sanitizes a Word document by removing macros and custom XML parts
    /// </summary>
    /// <param name="fileName">The path of the file to sanitize</param>
    /// <returns>The path of the sanitized file</returns>
    public string SanitizeDocument(string fileName)
    {
        try
        {
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("Filename cannot be null or empty", nameof(fileName));

            if (!File.Exists(fileName))
                throw new FileNotFoundException($"Document file not found: {fileName}");

            if (Path.GetFileNameWithoutExtension(fileName).EndsWith("_san"))
                return fileName;

            bool changes = false;
            string outputPath = Path.Combine(
                Path.GetDirectoryName(fileName) ?? Path.GetTempPath(),
                $"{Path.GetFileNameWithoutExtension(fileName)}_san{Path.GetExtension(fileName)}");

            _progress?.Report(new ProgressMessage($"Starting sanitization of document: {fileName}",
                _processId, ProgressTypes.Information));

            // The document loads inside the outer try, so a load failure is reported there and
            // rethrown. Word documents get only the two steps below.
            var doc = new Aspose.Words.Document(fileName);

            try
            {
                if (doc.HasMacros)
                {
                    doc.RemoveMacros();
                    changes = true;
                    _progress?.Report(new ProgressMessage("Removed macros from the document.",
                        _processId, ProgressTypes.Information));
                }
            }
            catch (Exception ex)
            {
                _progress?.Report(new ProgressMessage($"Error removing macros: {ex.Message}",
                    _processId, ProgressTypes.Error));
            }

            try
            {
                // Custom XML parts are cleared only when at least one exists, so an empty
                // collection leaves changes false.
                if (doc.CustomXmlParts != null && doc.CustomXmlParts.Count > 0)
                {
                    doc.CustomXmlParts.Clear();
                    changes = true;
                    _progress?.Report(new ProgressMessage("Removed custom XML parts from the document.",
                        _processId, ProgressTypes.Information));
                }
            }
            catch (Exception ex)
            {
                _progress?.Report(new ProgressMessage($"Error removing custom XML parts: {ex.Message}",
                    _processId, ProgressTypes.Error));
            }

            // The output path keeps the input's extension, as in the workbook case.
            if (changes)
            {
                try
                {
                    doc.Save(outputPath);
                    _progress?.Report(new ProgressMessage($"Sanitized document saved to: {outputPath}",
                        _processId, ProgressTypes.Information));
                    return outputPath;
                }
                catch (Exception ex)
                {
                    _progress?.Report(new ProgressMessage($"Error saving sanitized document: {ex.Message}",
                        _processId, ProgressTypes.Error));
                    throw;
                }
            }

            // A document with no macros and no custom XML parts comes back under its original
            // path.
            _progress?.Report(new ProgressMessage($"No sanitization needed for document: {fileName}",
                _processId, ProgressTypes.Information));
            return fileName;
        }
        catch (Exception ex)
        {
            _progress?.Report(new ProgressMessage($"Error sanitizing document '{fileName}': {ex.Message}",
                _processId, ProgressTypes.Error));
            throw;
        }
    }
}
