/*
 * Describes one field of a validation rule: its id, name, display name, search and replace flags,
 * and visible index.
 */
namespace MelbeTor.Interfaces
{
    public interface IValidationRuleField : IValidate
    {
        Guid Id { get; set; }
        string Name { get; set; }
        string DisplayName { get; set; }
        bool IsSearch { get; set; }
        bool IsReplace { get; set; }
        int VisibleIndex { get; set; }
    }
}
