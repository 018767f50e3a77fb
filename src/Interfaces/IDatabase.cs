/*
 * Base data source contract: a type, a connection string, and matching options for ignored
 * characters, spaces and case. Loading and unloading of its data are explicit calls.
 */
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces
{
    public interface IDatabase : IGuidIdentified, IMigrate, ISettingsObject
    {
        string Description { get; set; }
        DatabaseTypes DatabaseType { get; }
        string ConnectionString { get; set; }
        string IgnoreChars { get; set; }
        bool IsIgnoreSpaces { get; set; }
        bool IsIgnoreCase { get; set; }

        void LoadDataList();
        void UnloadDatabase() ;
    }
}
