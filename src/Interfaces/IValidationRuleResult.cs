/*
 * Holds the result of a rule run: an error text plus all-valid and any-valid flags.
 */
namespace MelbeTor.Interfaces
{
    public interface IValidationRuleResult
    {
        string ErrDescription { get; set; }
        bool IsValidAll { get; set; }
        bool IsValidAny { get; set; }
    }
}
