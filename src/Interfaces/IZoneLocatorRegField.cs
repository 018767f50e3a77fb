/*
 * Describes a registration zone item with double X and Y positions, a pattern string, and OCR zone
 * settings given by id and as a read-only object.
 */
using MelbeTor.Settings;

namespace MelbeTor.Interfaces
{
    public interface IZoneLocatorRegField : IZoneLocatorItem
    {
        double PositionX { get; set; }
        double PositionY { get; set; }
        string Pattern { get; set; }

        SettingsProfile OcrZoneSettings { get; }
        Guid OcrZoneSettingsId { get; set; }
    }
}
