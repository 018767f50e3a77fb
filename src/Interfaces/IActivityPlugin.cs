/*
 * Describes a plugin that names itself, exposes a view-model type and views, supplies default
 * settings profiles and creates disposable IActivity instances.
 */
using MelbeTor.Settings;

namespace MelbeTor.Interfaces;

public interface IActivityPlugin
{
    string Name { get; set; }
    Guid PluginId { get; }
    Type ViewModelType { get; }
    object ViewDictionary { get; }
    IEnumerable<SettingsProfile> DefaultProfiles { get; }
    IActivity GenerateActivity();
}
