/*
 * Export target made of a site URL, a destination folder and a destination type. It validates,
 * migrates and round-trips through XML.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface IExportDestination : IValidate, IMigrate
    {
        string SiteUrl { get; set; }
        ICEFolder Folder { get; set; }
        DestinationTypes Type { get; set; }
        IExportDestination LoadFromXml(XmlNode xnMain, bool optional);
        XmlElement SaveToXml(XmlDocument xml);
    }
}
