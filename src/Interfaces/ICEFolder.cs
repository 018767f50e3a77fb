/*
 * Declares a folder node with a parent link, a content type and an action for when the folder
 * already exists. Child folders are added from a content type, and the node round-trips through
 * XML.
 */
using System.Xml;

namespace MelbeTor.Interfaces {
    public interface ICEFolder : IValidate {
        int Id { get; set; }
        ICEFolder Folder { get; set; } // Parent Folder
        ICEContentType ContentType { get; set; }
        FolderExistsActions FolderExistsAction { get; set; }
        string Name { get; }
        void AddChildFolder(ICEContentType contentType);
        void RemoveChildFolder();
        ICEFolder LoadFromXML(XmlNode xnMain, bool optional);
        XmlElement SaveToXML(XmlDocument xml);
    }
}
