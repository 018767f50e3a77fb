/*
 * Sets the base contract for zone locator entries: the item type, a region, a nested list of
 * alternatives, lists of X and Y offsets, and internal XML save and load.
 */
using System.Xml;
using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface IZoneLocatorItem : ILocatorField
    {
        ZoneLocatorFieldTypes Type { get; set; }
        RegionF Region { get; set; }
        List<List<IAlternative>> Results { get; set; }
        List<int> OffsetsX { get; set; }
        List<int> OffsetsY { get; set; }

        internal XmlElement SaveToXml(XmlDocument xml);
        internal IZoneLocatorItem LoadFromXml(XmlNode xnMain, bool optional);
    }
}
