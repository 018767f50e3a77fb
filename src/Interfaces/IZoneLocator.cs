/*
 * Describes a locator that holds zone fields and registration fields, with read-only advanced
 * image cleanup settings and a chosen ValidationExportQuality.
 */
using System.Collections.Generic;
using MelbeTor.Settings;
using MelbeTor.Structures;
using System.Diagnostics.CodeAnalysis;

namespace MelbeTor.Interfaces
{
    public interface IZoneLocator : ILocator
    {
        List<IZoneLocatorItem> Fields { get; set; }
        List<IZoneLocatorRegField> RegistrationFields { get; set; }
        SettingsProfile ImageCleanupAdvancedSettings { get; }

        ValidationExportQualities ValidationExportQuality { get; set; }
    }
}
