/*
 * Declares a named content type with an identifier and field links. It validates itself and
 * round-trips through XML under a given type string.
 */
using System.Collections.Generic;
using System.Xml;
using MelbeTor.Structures;

namespace MelbeTor.Interfaces {
    public interface ICEContentType : IValidate {
        List<FieldLink> FieldLinks { get; set; }
        string Name { get; set; }
        string ContentTypeId { get; set; }
        ICEContentType LoadFromXml(XmlNode xnMain, bool optional, string type);
        XmlElement SaveToXml(XmlDocument xml,string type);
    }
}
