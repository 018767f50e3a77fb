/*
 * Describes an Omr zone item with its settings given by id and as a read-only object, a fill
 * threshold, and the strings returned for true and for false.
 */
using MelbeTor.Settings;

namespace MelbeTor.Interfaces
{
    public interface IZoneLocatorOmrField : IZoneLocatorItem
    {
        Guid OmrSettingsId { get; set; }
        SettingsProfile OmrSettings { get; }
        int FillTreshold { get; set; }
        string ReturnValueTrue { get; set; }
        string ReturnValueFalse { get; set; }
    }
}
