/*
 * A pattern that locators hold as include or exclude patterns. It offers matching options for
 * ignored characters, spaces and case, whole words, fixed text or fuzzy search. It also holds a
 * weight, a dictionary reference by Guid and string substitution pairs, can be switched off
 * through Enabled, and round-trips through XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace MelbeTor.Interfaces
{
    public interface IExtractionPattern : IValidate, IMigrate, IItemsFindReplace
    {
        string Description { get; set; }
        Guid DictionaryId { get; set; }
        bool Enabled { get; set; }
        bool IgnoreCase { get; set; }
        string IgnoreChars { get; set; }
        bool IgnoreSpaces { get; set; }
        IExtractionPattern LoadFromXml(XmlNode xnMain, bool optional);

        XmlElement SaveToXml(XmlDocument xml);

        string SearchPattern { get; set; }

        bool IsFixedText { get; set; }

        bool WholeWord { get; set; }

        bool IsFuzzySearch { get; set; }

        List<KeyValuePair<string, string>> Substitutions { get; set; }

        int Weight { get; set; }

    }
}
