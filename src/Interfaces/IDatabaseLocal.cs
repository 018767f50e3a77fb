/*
 * Database variant that holds its rows as a list of local records, with a separate list of
 * captions for that data.
 */
using MelbeTor.Structures;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces
{
    public interface IDatabaseLocal : IDatabase, IGuidIdentified, IMigrate, ISettingsObject
    {

        List<LocalDbData> DataList { get; set; }
        List<string> DataListCaptions { get; set; }
    }
}
