/*
 * A disposable unit of work whose Execute takes a document process, a settings profile and a field
 * populator, and returns a bool.
 */
using MelbeTor.Settings;

namespace MelbeTor.Interfaces;

public interface IActivity : IDisposable
{
    bool Execute(IDocumentProcess docProcess, SettingsProfile settings, IFieldPopulator pop);
}
