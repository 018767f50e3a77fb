/*
 * Settings object that formats field values. Execute works on an extraction result within a
 * workflow document and process, with progress and cancellation. FormatValue formats a plain
 * string and reports through two logging callbacks. Store, unstore and update-from-stored steps
 * support copy and paste.
 */
using MelbeTor.Structures;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading;

namespace MelbeTor.Interfaces
{
    public interface IFieldFormatter : IGuidIdentified, IMigrate, ISettingsObject
    {

        string Description { get; set; }
        FieldFormatterTypes FieldFormatterType { get; }
        string Execute(WorkflowDocument doc, IExtractionResult field, int processId, IProgress<ProgressMessage> progress, CancellationToken ct,SrcApplications source);
        string FormatValue(string value, Action<string> logMsg, Action<string> logInfo, CancellationToken ct, SrcApplications source);

        void UnStoreItems();
        void UpdateFromStored(RulePasteLogic logic);
        void StoreItems();

    }
}
