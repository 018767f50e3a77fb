/*
 * Extends a validation rule with ExecuteMulti, which checks a list of extraction results in one
 * call; alternativeIndex is 0 when the caller omits it.
 */
using System.Collections.Generic;
using System.Threading;

using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface IValidationRuleMulti : IValidationRule
    {
        IValidationRuleResult ExecuteMulti(WorkflowDocument doc, List<IExtractionResult> results, IDocumentProcess docProcess, int processId, IProgress<ProgressMessage> progress, CancellationToken ct, Settings.SettingsProfile validationSettings, int alternativeIndex = 0);
    }
}
