/*
 * A serializable name–value pair gathered during import, which ImportInfo collects in
 * ImportFields. It has no parameterless constructor, so both values are set when it is created.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace MelbeTor.Structures
{
    [Serializable]
    public class ImportField
    {
        public ImportField(string name, string value)
        {
            Name = name;
            Value = value;
        }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
