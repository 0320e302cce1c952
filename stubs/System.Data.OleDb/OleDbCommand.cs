// Stand-in for System.Data.OleDb.OleDbCommand and OleDbParameterCollection (Jet/Access OLE DB provider, Windows
// only): runs the command text on the SQLite connection of the stand-in OleDbConnection. As in Jet, parameters
// bind by their order to the placeholders of the command text, whatever their names.
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        private readonly SQLiteCommand command;

        internal OleDbCommand(SQLiteCommand command)
        {
            this.command = command;
            this.Parameters = new OleDbParameterCollection(command.Parameters);
        }

        public string CommandText
        {
            get => this.command.CommandText;
            set => this.command.CommandText = value;
        }

        public OleDbParameterCollection Parameters { get; }

        public OleDbDataReader ExecuteReader()
        {
            var placeholders = Regex.Matches(this.command.CommandText, @"[@:$]\w+");
            for (var i = 0; i < this.command.Parameters.Count && i < placeholders.Count; i++)
                this.command.Parameters[i].ParameterName = placeholders[i].Value;
            return new OleDbDataReader(this.command.ExecuteReader());
        }

        public void Dispose() => this.command.Dispose();
    }

    public sealed class OleDbParameterCollection
    {
        private readonly SQLiteParameterCollection parameters;

        internal OleDbParameterCollection(SQLiteParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public void AddWithValue(string parameterName, object value) => this.parameters.AddWithValue(parameterName, value);
    }
}
