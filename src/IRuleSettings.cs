/*
 * Requires rule settings to expose a settable Guid Id and an optional name.
 */
namespace MelbeTor;

public interface IRuleSettings
{
    Guid Id { get; set; }
    string? Name { get; set; }
}
