// Stand-in for System.Data.OleDb.OleDbConnectionStringBuilder (Jet/Access OLE DB provider, Windows only):
// builds the "key=value;" connection string that OleDbConnection of this stand-in reads.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
    }
}
