/*
 * Describes an account group as a settings object with a Guid identity and a description.
 */
namespace MelbeTor.Interfaces;

public interface IAccountGroup : ISettingsObject, IGuidIdentified
{
    string Description { get; set; }
}
