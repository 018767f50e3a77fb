/*
 * Holds connection settings for one relational table, including the Oracle connection type and
 * schema, and loads a DataTable preview whose cancellation token is optional.
 */
using System.Data;
using System.Threading;

namespace MelbeTor.Interfaces
{
    public interface IRelationalDataBaseSettings
    {
        RelationalDbTypes DbType { get; set; }
        OracleConnectionTypes OracleConnectionType { get; set; }
        string OracleSchema { get; set; }
        string ConnectionString { get; set; }
        string Table { get; set; }

        DataTable LoadDatabasePreview(CancellationToken? ct = null);
    }
}
