/*
 * Describes a text zone item with a default value, a cell count, and read-only Icr and OcrZone
 * settings profiles.
 */
using MelbeTor.Settings;

namespace MelbeTor.Interfaces
{
    public interface IZoneLocatorTextField : IZoneLocatorItem
    {
        string DefaultValue { get; set; }
        int CellCount { get; set; }

        SettingsProfile IcrSettings { get; }
        SettingsProfile OcrZoneSettings { get; }
    }
}
