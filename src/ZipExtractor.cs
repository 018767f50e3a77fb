/*
 * Unpacks an archive into a folder and registers each file it yields as a WorkflowDocument child
 * under a given parent. When settings ask for it, the archive's folders are rebuilt as folder
 * nodes. ExtractZip sends .7z, .rar and ".7z.001" volumes to the native 7z library, falling back
 * to Aspose when that yields nothing. It sends every other archive to System.IO.Compression. Every
 * route ends in ProcessFile, which applies the settings' rules for unsupported types and places
 * each file under a numbered name based on its parent's ExportDocuments count. Progress messages
 * carry the processId given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;
using MelbeTor.Structures;
using System.IO;
using System.Security.Cryptography;
using Aspose.Zip.SevenZip;
using System.Reflection;
using System.Threading.Tasks;
using MelbeTor.Interfaces;
using SevenZip;



namespace MelbeTor
{
    /// <summary>
    /// Not thread-safe for concurrent 7z extractions. The polling loop reads instance fields that
    /// the 7z event handlers write.
    /// </summary>
    public class ZipExtractor
    {
        /// <summary>
        /// The sink for all status messages. Each message is tagged with processId.
        /// </summary>
        private IProgress<ProgressMessage> progress;
        private int processId;


        public ZipExtractor(IProgress<ProgressMessage> progress, int processId)
        {
            this.progress = progress;
            this.processId = processId;
        }

        /// <summary>
        /// The zip file's own extension and the parent's original name both decide the route. A
        /// temporary file whose parent was "x.7z.001" still goes to 7z, so parent.OriginalFileName
        /// must not be null. Returns the number of files registered.
        /// </summary>
        public int ExtractZip(string zipFile, string extractPath, IBaseContentSettings settings, WorkflowDocument parent)
        {
            // support, .rar changes
            if (Path.GetExtension(zipFile).Equals(".7z", StringComparison.OrdinalIgnoreCase) ||
                Path.GetExtension(zipFile).Equals(".rar", StringComparison.OrdinalIgnoreCase) ||
                parent.OriginalFileName.EndsWith(".7z.001", StringComparison.OrdinalIgnoreCase))
            {
                // Aspose is tried only when the 7z route returns zero or less. An exception from
                // the 7z route propagates without any fallback.
                int totalFiles = ExtractZip7zAndRar(zipFile, extractPath, settings, parent);
                if (totalFiles <= 0)
                {
                    totalFiles = ExtractZipAspose(zipFile, extractPath, settings, parent);
                }
                return totalFiles;
            }
            else
                return ExtractZipMs(zipFile, extractPath, settings, parent);
        }

        /// <summary>
        /// Copies each entry to a path under extractPath that mirrors the entry's full name.
        /// ProcessFile then moves that copy to its numbered name and registers it.
        /// </summary>
        public int ExtractZipMs(string zipFile, string extractPath, IBaseContentSettings settings, WorkflowDocument parent)
        {
            WorkflowDocument currentParent = parent;
            int totalFiles = 0;

            using (FileStream fs = new FileStream(zipFile, FileMode.Open, FileAccess.Read))
            {
                using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        // Each entry's folder walk starts again from the root parent.
                        currentParent = parent;

                        // Directory entries have an empty Name and are skipped. Their folders are
                        // created from the file entries inside them.
                        if (!string.IsNullOrEmpty(entry.Name))
                        {
                            if (settings.ZipFileHandling == ZipFileHandlings.GenerateStructure) // Generate a structure
                            {
                                // For "docs/sub/a.pdf" the parts are docs, sub and a.pdf. The loop
                                // below stops before the last part, so only docs and sub become
                                // folder nodes, nested in that order. Lookups match names
                                // case-sensitively.
                                string[] folders = entry.FullName.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

                                for (int i = 0; i < folders.Length - 1; i++)
                                {
                                    // Folders are looked up among the Children they are added to.
                                    WorkflowDocument searchDoc = currentParent.Children.FirstOrDefault(p => p.OriginalFileName.Equals(folders[i]));


                                    if (searchDoc == null)
                                    {
                                        WorkflowDocument doc = new WorkflowDocument(folders[i], folders[i]);
                                        doc.OriginType = OriginTypes.Folder;
                                        doc.Parent = currentParent;

                                        currentParent.Children.Add(doc);

                                        currentParent = doc;
                                    }
                                    else
                                    {
                                        currentParent = searchDoc;
                                    }
                                }
                                
                            }

                            // The target number is the parent's current ExportDocuments count.
                            // With 3 export documents and entry "a.pdf", the name is
                            // extractPath/3.pdf before ReplaceExtension is applied.
                            string extractNewFileName = settings.ReplaceExtension(Path.Combine(extractPath, currentParent.ExportDocuments.Count.ToString() + Path.GetExtension(entry.Name)));

                            string entryFileNameFull = StringHelper.CleanFileName(entry.FullName);

                            string entryFileName = StringHelper.CleanFileName(entry.Name);
                            string destPath = System.IO.Path.Combine(extractPath, entryFileNameFull);
                            using (var s = entry.Open())
                            {
                                // The slip check runs before any directory or file is created. A
                                // single bad entry aborts the whole archive.
                                if (!IsInsideFolder(destPath, extractPath))
                                {
                                    throw new InvalidOperationException("ZIP-slip detected: " + entry.FullName);
                                }
                                // Intermediate folders from the entry path must exist before the
                                // copy is written.
                                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(destPath)!);
                                // A taken name, such as an earlier entry's numbered output, is
                                // extended with "_0" until it is free.
                                while (File.Exists(destPath))
                                {
                                    destPath = Path.Combine(Path.GetDirectoryName(destPath), Path.GetFileNameWithoutExtension(destPath) + "_0" + Path.GetExtension(destPath));
                                }
                                using (var o = new FileStream(destPath, FileMode.Create))
                                {
                                    s.CopyTo(o);
                                }
                            }

                            // The path of the copy is passed as the entry, so ProcessFile moves it
                            // to the numbered name instead of extracting the entry again.
                            totalFiles += ProcessFile(extractPath, currentParent, settings, destPath, entryFileName, extractNewFileName, destPath);
                        }
                    }
                }
            }

            return totalFiles;
        }

        /// <summary>
        /// Resolves both paths to absolute form and appends a separator to the base. Without it,
        /// "/out" would accept "/outside/x". An empty folder means the current directory. The
        /// comparison is ordinal, so paths that differ only in letter case are rejected.
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!Path.EndsInDirectorySeparator(basePath))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.Ordinal);
        }

        /// <summary>
        /// Set by the ExtractionFinished handler. The polling loop reads it to end the wait.
        /// </summary>
        private bool extract7ZipCompleted = false;
        /// <summary>
        /// The last PercentDone from the Extracting handler. The loop watches it to detect a
        /// stalled extraction.
        /// </summary>
        private int extract7ZipProgress = 0;
        private int extract7ZipLicenseCount = 0;

        /// <summary>
        /// Loads the native 7z.dll from the x64 folder next to the entry assembly. It checks every
        /// archive name for path escape, then starts extraction without waiting and polls once a
        /// second until the finished event fires. At that point it registers every extracted file
        /// by walking the target folder.
        /// </summary>
        public int ExtractZip7zAndRar(string zipFile, string extractToPath, IBaseContentSettings settings, WorkflowDocument parent)
        {
            int result = 0;
            bool completed = false;

            // These fields outlive each call, so a second archive on the same instance must not
            // see the first one's completion flag.
            extract7ZipCompleted = false;
            extract7ZipProgress = 0;

            string currentAssemblyLocation = Assembly.GetEntryAssembly().Location;
            try
            {
                SevenZipBase.SetLibraryPath(Path.Combine(Path.GetDirectoryName(currentAssemblyLocation), "x64", "7z.dll"));
            }
            catch (Exception e)
            {
                throw new Exception("Cannot link the 7z.dll: " + e.Message);
            }

            using (SevenZipExtractor extractor = new SevenZipExtractor(zipFile))
            {
                try
                {
                    #region ZipSlip protection

                    // Any failure here is rethrown as a plain Exception with the "Error when
                    // checking" prefix, and that includes the slip exception.
                    try
                    {
                        var fnCount = extractor.VolumeFileNames.Count;

                        foreach (string file in extractor.ArchiveFileNames)
                        {
                            if (!IsInsideFolder(Path.Combine(extractToPath, file), extractToPath))
                            {
                                throw new InvalidOperationException("ZIP-slip detected: " + file);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error when checking 7zip/rar file; " + ex.Message);
                    }

                    #endregion

                    // The handlers are attached before extraction starts so that no events are
                    // missed. The finally block removes them even when the loop throws.
                    extractor.Extracting += extractor_Extracting;
                    extractor.ExtractionFinished += extractor_ExtractionFinished;

                    extractor.BeginExtractArchive(extractToPath);

                    DateTime startTime = DateTime.Now;

                    int prevPercentage = 0;
                    int sameStateCount = 0;

                    // If progress stays at 40 for ten polls in a row, about ten seconds, the
                    // extraction is treated as interrupted. Any change resets the counter.
                    while (true)
                    {
                        // Blocks the calling thread for one second on each poll.
                        Task.Delay(1 * 1000).Wait();

                        if (prevPercentage == extract7ZipProgress)
                        {
                            sameStateCount++;

                            if (sameStateCount == 10)
                            {
                                throw new Exception("Unzip of 7zip/rar file interrupted");
                            }
                        }
                        else
                        {
                            sameStateCount = 0;
                            prevPercentage = extract7ZipProgress;
                        }

                        // The completion flag is checked after the stall check, so a finish is
                        // noticed on the next poll. A fast archive that never reports progress
                        // still ends here after its first poll.
                        if(extract7ZipCompleted)
                        {
                            completed = true;
                            break;
                        }

                    }
                }
                finally
                {
                    extractor.Extracting -= this.extractor_Extracting;
                    extractor.ExtractionFinished -= this.extractor_ExtractionFinished;
                }
            }

            // This is reached only after the loop breaks on completion, because every other exit
            // throws.
            if (completed)
            {
                // Files are collected from the folder the archive is extracted to.
                result = GetAll7ZipAndRarFiles(extractToPath, settings, parent, extractToPath);
            }

            return result;
        }

        private void extractor_ExtractionFinished(object? sender, EventArgs e)
        {
            extract7ZipCompleted = true;
        }

        /// <summary>
        /// Stores the percentage for stall detection and reports it as "Perc: n".
        /// </summary>
        private void extractor_Extracting(object? sender, ProgressEventArgs e)
        {
            extract7ZipProgress = e.PercentDone;

            progress.Report(new ProgressMessage("Perc: " + e.PercentDone.ToString(), processId));
        }


        /// <summary>
        /// Recursively registers extracted files. It lists the files of a folder first, then
        /// descends into subfolders. Recursive calls pass the root parent and the unchanged
        /// exportPath, so each file's folder chain is rebuilt from the root and existing nodes are
        /// reused by name.
        /// </summary>
        private int GetAll7ZipAndRarFiles(string location, IBaseContentSettings settings, WorkflowDocument parent, string exportPath)
        {
            WorkflowDocument currentParent = parent;
            int totalFiles = 0;

            // The listing is taken before files are moved into exportPath under numbered names.
            // Files moved up from subfolders are therefore not listed again at the root.
            string[] fileNames = Directory.GetFiles(location);

            if (fileNames.Length > 0)
            {
                foreach (string file in fileNames)
                {
                    // Each file's folder walk starts again from the root parent.
                    currentParent = parent;

                    if (settings.ZipFileHandling == ZipFileHandlings.GenerateStructure) // Generate a structure
                    {
                        // The prefix is compared without a trailing separator and
                        // case-sensitively.
                        if (!Path.GetFullPath(file)
                                 .StartsWith(Path.GetFullPath(location), StringComparison.Ordinal))
                        {
                            throw new InvalidOperationException("Path traversal detected: " + file);
                        }
                        // The path below the extraction folder is split on the platform
                        // separator, so only the archive's own folders become nodes.
                        string[] folders = Path.GetRelativePath(exportPath, file).Split(Path.DirectorySeparatorChar);

                        for (int i = 0; i < folders.Length - 1; i++)
                        {
                            WorkflowDocument searchDoc = currentParent.Children.FirstOrDefault(p => p.OriginalFileName.Equals(folders[i]));

                            if (searchDoc == null)
                            {
                                WorkflowDocument doc = new WorkflowDocument(folders[i], folders[i]);
                                doc.OriginType = OriginTypes.Folder;
                                doc.Parent = currentParent;

                                currentParent.Children.Add(doc);

                                currentParent = currentParent.Children.Last();
                            }
                            else
                            {
                                currentParent = searchDoc;
                            }
                        }

                    }

                    // Only the file name is cleaned. The directory part stays as it is on disk, so
                    // the path still points at the extracted file.
                    string entryFileNameFull = Path.Combine(Path.GetDirectoryName(file), StringHelper.CleanFileName(Path.GetFileName(file)));

                    // Numbered names always land directly in exportPath, whatever subfolder the
                    // file came from.
                    string currentFile = settings.ReplaceExtension(Path.Combine(exportPath, currentParent.ExportDocuments.Count.ToString() + Path.GetExtension(entryFileNameFull)));

                    string entryFileName = entryFileNameFull;


                    // Passing the path string as the entry tells ProcessFile to move the file on
                    // disk.
                    totalFiles += ProcessFile(location, currentParent, settings, entryFileNameFull, entryFileName, currentFile, entryFileName);
                }
            }

            // Subfolders are handled after this folder's files, each with its own
            // Directory.GetFiles snapshot.
            var directories = Directory.GetDirectories(location);

            foreach (var subDirectory in directories)
            {
                totalFiles += GetAll7ZipAndRarFiles(subDirectory, settings, parent, exportPath);
            }

            return totalFiles;
        }


        /// <summary>
        /// Reads entries through Aspose and passes each entry object to ProcessFile, which extracts
        /// it straight to its numbered name. No intermediate copy is written.
        /// </summary>
        public int ExtractZipAspose(string zipFile, string extractPath, IBaseContentSettings settings, WorkflowDocument parent)
        {
            WorkflowDocument currentParent = parent;
            int totalFiles = 0;

            using (SevenZipArchive zip = new SevenZipArchive(zipFile))
            {
                foreach (SevenZipArchiveEntry entry in zip.Entries)
                {
                    currentParent = parent;

                    // Directory entries are skipped. Their folders come from the file entries'
                    // names.
                    if (!entry.IsDirectory)
                    {
                        if (settings.ZipFileHandling == ZipFileHandlings.GenerateStructure) // Generate a structure
                        {
                            // The name is split on '/' only. A name that uses '\' stays one
                            // segment, and its file is placed under the current parent.
                            string[] folders = entry.Name.Split(new[] { '/' });

                            for (int i = 0; i < folders.Length - 1; i++)
                            {
                                WorkflowDocument searchParent = currentParent.Children.FirstOrDefault(p => p.OriginalFileName.Equals(folders[i]));

                                if (searchParent == null)
                                {
                                    currentParent.Children.Add(new WorkflowDocument(folders[i], folders[i]) { OriginType = OriginTypes.Folder, Parent = currentParent });

                                    currentParent = currentParent.Children.Last();
                                }
                                else
                                {
                                    currentParent = searchParent;
                                }
                            }
                        }

                        // The entry name is cleaned before its extension is taken. The number
                        // comes from the parent's ExportDocuments count, as in the other routes.
                        string extractNewFileName = settings.ReplaceExtension(Path.Combine(extractPath, currentParent.ExportDocuments.Count.ToString() + Path.GetExtension(StringHelper.CleanFileName(entry.Name))));
                        string entryFileName = StringHelper.CleanFileName(entry.Name);


                        // Here entryFileNameFull is the entry's name, not a disk path, and the
                        // entry object carries the data.
                        totalFiles += ProcessFile(extractPath, currentParent, settings, entryFileName, entryFileName, extractNewFileName, entry);
                    }
                }
            }

            return totalFiles;
        }


        /// <summary>
        /// Registers one archived file and returns 1 if it was added or 0 if it was ignored. The
        /// file takes the unsupported branch when it is an ignored format, or when it is neither
        /// valid content nor .msg/.eml, unless its extension names a ZipFileFormats value. Within a
        /// branch, the entry's exact runtime type picks how it is written: a string path is moved,
        /// while ZipArchiveEntry and the Aspose entry types are extracted. A subclass of these
        /// types matches none of the checks.
        /// </summary>
        private int ProcessFile(string extractPath, WorkflowDocument parent, IBaseContentSettings settings, string entryFileNameFull, string entryFileName,
                                string newFileName, object entry)
        {

            int totalFiles = 0;

            // These extensions are lowercase with a dot, so they are compared with the lowered
            // extension.
            string[] suppSubZipFiles = { ".msg", ".eml" };

            var fileName = StringHelper.CleanFileName(entryFileNameFull);
            string entryFileNameOnly = StringHelper.CleanFileName(Path.GetFileName(entryFileName));
            // The extension is lowercased here. The dot is removed only for the ZipFileFormats
            // comparison, which ignores case.
            string entryExtension = StringHelper.CleanFileName(Path.GetExtension(entryFileNameFull).ToLower());
            var location = StringHelper.CleanFileName(Path.GetDirectoryName(entryFileNameFull));

            if ((settings.IsIgnoredFileFormat(fileName) || (!settings.IsValidContent(fileName) && !suppSubZipFiles.Contains(entryExtension))) // Supported file, an e-mail?
                && !EnumHelper.GetAllValuesAndDescriptions<ZipFileFormats>().Any(p => p.Value.Equals(entryExtension.Replace(".", ""), StringComparison.OrdinalIgnoreCase)))
            {
                // The UnsupportedContentLogic setting decides whether the file is skipped, fails
                // the run, or is imported anyway.
                switch (settings.UnsupportedContentLogic) // Unsupported file type;
                {
                    // Nothing is moved or registered. A copy already written to disk by the other
                    // routes stays where it was extracted.
                    case UnsupportedContentLogics.IgnoreAll:
                        progress.Report(new ProgressMessage("\t\tIgnoring zipped file: " + entryFileNameFull, processId, ProgressTypes.Information));
                        break;
                    // The exception leaves ProcessFile and aborts the whole archive extraction.
                    case UnsupportedContentLogics.ThrowError:
                        throw new Exceptions.UnsupportedTypeException("Unsupported type " + entryFileNameFull);
                    case UnsupportedContentLogics.ImportAll:
                        progress.Report(new ProgressMessage("Setting zipped file for import (Unsupported type): " + entryFileNameFull, processId, ProgressTypes.Information));

                        // "3.pdf" becomes "3_0.pdf", then "3_0_0.pdf", until the name is free.
                        while (File.Exists(newFileName))
                        {
                            newFileName = Path.Combine(Path.GetDirectoryName(newFileName), Path.GetFileNameWithoutExtension(newFileName) + "_0" + Path.GetExtension(newFileName));
                        }

                        // A string entry is a file already on disk. It is moved rather than
                        // copied, so it no longer exists at its extracted path.
                        if (entry.GetType() == typeof(string)) // Is a regular file
                        {
                            progress.Report(new ProgressMessage("Extracting: " + entry.ToString(), processId, ProgressTypes.Information));

                            File.Move(entryFileNameFull, newFileName);

                            parent.Children.Add(new WorkflowDocument(entryFileNameOnly, newFileName) { Parent = parent });

                            totalFiles++;
                        }
                        // ExtractToFile writes a new file. The loop above ensures the name does
                        // not already exist.
                        if (entry.GetType() == typeof(ZipArchiveEntry)) // System.IO.Compression? (Regular .zip)
                        {
                            ZipArchiveEntry zipEntry = (ZipArchiveEntry)entry;

                            progress.Report(new ProgressMessage("Extracting: " + fileName, processId, ProgressTypes.Information));

                            zipEntry.ExtractToFile(newFileName);

                            parent.Children.Add(new WorkflowDocument(entryFileNameOnly, newFileName) { Parent = parent });

                            totalFiles++;
                        }
                        // Aspose entries are written straight to the numbered name.
                        if (entry.GetType() == typeof(SevenZipArchiveEntryPlain)) // Aspose 7zip & rar unencrypted?
                        {
                            SevenZipArchiveEntryPlain sevenZipEntry = (SevenZipArchiveEntryPlain)entry;
                            sevenZipEntry.Extract(newFileName);

                            parent.Children.Add(new WorkflowDocument(entryFileNameOnly, newFileName) { Parent = parent });

                            totalFiles++;
                        }
                        if (entry.GetType() == typeof(SevenZipArchiveEntryEncrypted)) // Aspose 7zip & rar encrypted?
                        {
                            SevenZipArchiveEntryEncrypted sevenZipEntry = (SevenZipArchiveEntryEncrypted)entry;

                            // Passwords are tried in order; the first that works ends the loop.
                            // Only errors mentioning "password" move on to the next one, anything
                            // else is rethrown; when none works, the entry fails with an error.
                            bool extracted = false;
                            foreach (string passWord in settings.ZipFilePassWords)
                            {
                                try
                                {
                                    progress.Report(new ProgressMessage("Extracting (pw): " + fileName, processId, ProgressTypes.Information));
                                    sevenZipEntry.Extract(newFileName, passWord);
                                    extracted = true;
                                    break;
                                }
                                catch (Exception e)
                                {
                                    if (!e.Message.ToLower().Contains("password"))
                                    {
                                        throw;
                                    }
                                }
                            }

                            if (!extracted)
                            {
                                throw new Exception("No password opens the zipped file: " + entryFileNameFull);
                            }

                            parent.Children.Add(new WorkflowDocument(entryFileNameOnly, newFileName) { Parent = parent });

                            totalFiles++;
                        }

                        break;
                }
            }
            else
            {
                // Supported file, lets see if it is a double zippie
                while (File.Exists(newFileName)) // File previously handled?
                {
                    // Repeats "_0" until the name is free, so numbers shared between entries or
                    // reused from earlier calls never overwrite a file.
                    newFileName = Path.Combine(Path.GetDirectoryName(newFileName), Path.GetFileNameWithoutExtension(newFileName) + "_0" + Path.GetExtension(newFileName));
                }



                if (entry.GetType() == typeof(ZipArchiveEntry)) // System.IO.Compression? (Regular .zip)
                {
                    ZipArchiveEntry zipEntry = (ZipArchiveEntry)entry;

                    progress.Report(new ProgressMessage("Extracting: " + fileName, processId, ProgressTypes.Information));

                    zipEntry.ExtractToFile(newFileName);

                    parent.Children.Add(new WorkflowDocument(entryFileNameOnly, newFileName) { Parent = parent });

                    totalFiles++;
                }
                // The path route used by the .zip and 7z extractors lands here for supported
                // files.
                if (entry.GetType() == typeof(string)) // Is a regular file
                {
                    // A move keeps only one copy. The file's extracted path is gone afterwards.
                    File.Move(entryFileNameFull, newFileName);

                    parent.Children.Add(new WorkflowDocument(entryFileNameOnly, newFileName) { Parent = parent });

                    totalFiles++;
                }
                if (entry.GetType() == typeof(SevenZipArchiveEntryPlain)) // Aspose 7zip & rar unencrypted?
                {
                    SevenZipArchiveEntryPlain sevenZipEntry = (SevenZipArchiveEntryPlain)entry;
                    sevenZipEntry.Extract(newFileName);

                    parent.Children.Add(new WorkflowDocument(entryFileNameOnly, newFileName) { Parent = parent });

                    totalFiles++;
                }
                if (entry.GetType() == typeof(SevenZipArchiveEntryEncrypted)) // Aspose 7zip & rar encrypted?
                {
                    SevenZipArchiveEntryEncrypted sevenZipEntry = (SevenZipArchiveEntryEncrypted)entry;

                    // Uses the same password rules as the unsupported branch. With an empty
                    // ZipFilePassWords list, the entry fails immediately.
                    bool extracted = false;
                    // Each attempt reports its own "Extracting (pw)" message, so several can
                    // appear for one entry.
                    foreach (string passWord in settings.ZipFilePassWords)
                    {
                        try
                        {
                            progress.Report(new ProgressMessage("Extracting (pw): " + fileName, processId, ProgressTypes.Information));
                            sevenZipEntry.Extract(newFileName, passWord);
                            extracted = true;
                            break;
                        }
                        catch (Exception e)
                        {
                            if (!e.Message.ToLower().Contains("password"))
                            {
                                throw;
                            }
                        }
                    }

                    if (!extracted)
                    {
                        throw new Exception("No password opens the zipped file: " + entryFileNameFull);
                    }

                    parent.Children.Add(new WorkflowDocument(entryFileNameOnly, newFileName) { Parent = parent });

                    totalFiles++;
                }
            }

            return totalFiles;

        }

    }
}
