/*
 * Common contract for locators: a type, a description, a recognition profile name, a region,
 * include and exclude patterns and stored alternatives. It also carries the identity, migration,
 * find-replace and copy-paste contracts.
 */
using MelbeTor.Structures;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading;

namespace MelbeTor.Interfaces
{
    public interface ILocator : IGuidIdentified, IMigrate, ISettingsObject, IItemsFindReplace, IItemsCopyPaste
    {
        string Description { get; set; }

        LocatorTypes LocatorType { get; }
        string RecogProfileName { get; }

        Region Region { get; set; }
        List<IAlternative> StoredAlternatives { get; set; }

        /// <summary>
        /// Returns a list of alternatives; the optional arguments default to ignorePageRestrictions
        /// false, a file criteria of ".*", no document process and stopOnFirst false.
        /// </summary>
        List<IAlternative> Execute(List<string> targetText, List<WorkflowDocument> files, int processId, IProgress<ProgressMessage> progress, CancellationToken ct, bool ignorePageRestrictions = false, string fileCriteria = ".*", IDocumentProcess docProcess =null,bool stopOnFirst=false);

        List<IExtractionPattern> Patterns { get; set; }

        List<IExtractionPattern> ExcludePatterns { get; set; }

        List<ValidateResult> Validate();
    }
}
