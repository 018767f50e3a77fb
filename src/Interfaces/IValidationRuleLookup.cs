/*
 * Describes a multi-result validation rule that also lists the rule fields it uses.
 */
using System.Collections.Generic;

namespace MelbeTor.Interfaces
{
    public interface IValidationRuleLookup : IValidationRuleMulti
    {
        List<IValidationRuleField> Fields { get; set; }
    }
}
