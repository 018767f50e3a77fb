/*
 * One named field of a local database with its own matching options: fuzzy search, and ignored
 * characters, spaces and case. Its substitution pairs can be read but not reassigned, and the
 * field round-trips through XML.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace MelbeTor.Interfaces
{
    public interface ILocalDatabaseField : IValidate
    {

        ILocalDatabaseField LoadFromXml(XmlNode xnMain, bool optional);

        XmlElement SaveToXml(XmlDocument xml);



        string Name { get; set; }

        bool IsFuzzySearch { get; set; }
        string IgnoreChars { get; set; }

        bool IsIgnoreSpaces { get; set; }
        bool IsIgnoreCase { get; set; }

        List<KeyValuePair<string, string>> Substitutions { get; }



    }
}
