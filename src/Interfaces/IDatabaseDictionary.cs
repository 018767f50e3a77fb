/*
 * Database variant whose loaded content is held as a settable list of dictionary entries.
 */
using MelbeTor.Structures;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces
{
    public interface IDatabaseDictionary : IDatabase, IGuidIdentified, IMigrate, ISettingsObject
    {
        List<DictionaryData> DictionaryDataList { get; set; }
    }
}
