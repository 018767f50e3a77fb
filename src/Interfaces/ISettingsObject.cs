/*
 * Sets the base contract for named, GUID-identified settings objects that carry a project id, with
 * internal XML save and load.
 */
using System.Xml;

namespace MelbeTor.Interfaces
{
    public interface ISettingsObject : IGuidIdentified
    {
        string Name { get; set; }
        Guid ProjectId { get; set; }

        internal XmlElement SaveToXml(XmlDocument xml);
        internal ISettingsObject LoadFromXml(XmlNode xnMain, bool optional);
    }
}
