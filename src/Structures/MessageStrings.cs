/*
 * Keys for message strings, numbered 0 to 3 in declared order.
 */
namespace MelbeTor.Structures
{
    public enum MessageStrings
    {
        DR_DocCannotBeUnclassified,
        DR_DocConfidenceBelow,
        DR_DocManualConfirmationRequired,
        DR_DocInvalidFields
    }
}
