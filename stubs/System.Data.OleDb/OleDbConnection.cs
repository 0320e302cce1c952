// Stand-in for System.Data.OleDb.OleDbConnection (Jet/Access OLE DB provider, Windows only):
// opens the database file named by "Data Source" with System.Data.SQLite. Provider and password keys are not
// used: the catalogue that ships with the program is an unencrypted SQLite file.
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        private readonly SQLiteConnection connection;

        public OleDbConnection(string connectionString)
        {
            var settings = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            settings.TryGetValue("Data Source", out var dataSource);
            this.connection = new SQLiteConnection(new SQLiteConnectionStringBuilder
            {
                DataSource = (string)dataSource,
                FailIfMissing = true,
                ReadOnly = true
            }.ToString());
        }

        public ConnectionState State => this.connection.State;

        public void Open() => this.connection.Open();

        public OleDbCommand CreateCommand() => new OleDbCommand(this.connection.CreateCommand());

        public void Dispose() => this.connection.Dispose();
    }
}
