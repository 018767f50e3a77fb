/*
 * Describes a validation rule settings object that checks an extraction result, either as a whole
 * or against one alternative, and reports an IValidationRuleResult; it also supports its own
 * validation, migration, find-replace and stored items.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using MelbeTor.Settings;
using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface IValidationRule : IGuidIdentified, IMigrate, ISettingsObject, IItemsFindReplace
    {
        bool AllowEmptyField { get; set; }
        string Description { get; set; }
        string ErrDescription { get; set; }
        /// <summary>
        /// This property is get-only, so callers cannot reassign a rule's type through this
        /// interface.
        /// </summary>
        ValidationRuleTypes ValidationRuleType { get; }

        /// <summary>
        /// The subField parameter is optional and defaults to null.
        /// </summary>
        IValidationRuleResult Execute(WorkflowDocument doc, IExtractionResult field, int processId, IProgress<ProgressMessage> progress, CancellationToken ct, SrcApplications source, IDocumentProcess docProcess, IValidationRuleField subField = null);
        /// <summary>
        /// Unlike Execute, this method takes the current alternative and an optional settings
        /// profile, and it has no process id or source.
        /// </summary>
        IValidationRuleResult ValidateAlternatives(WorkflowDocument doc, IExtractionResult field, IAlternative currAlternative, IValidationRuleField subField, IDocumentProcess docProcess, IProgress<ProgressMessage> progress, CancellationToken ct, SettingsProfile validationSettings = null);

        List<ValidateResult> Validate();

        void UnStoreItems();
        void StoreItems();
        void UpdateFromStored(RulePasteLogic logic);
    }
}
