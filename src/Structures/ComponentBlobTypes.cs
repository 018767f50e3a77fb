/*
 * Lists the kinds of stored component blob; the eight ValRule members follow ValidationRuleTypes
 * order, so both share values 0 to 7, and StufImportSettings is 8.
 */
namespace MelbeTor.Structures
{
    public enum ComponentBlobTypes
    {
        ValRuleRegex,
        ValRuleList,
        ValRuleLookup,
        ValRuleSimple,
        ValRuleDate,
        ValRuleFunction,
        ValRuleScript,
        ValRuleInvoice,
        StufImportSettings,
    }
}
