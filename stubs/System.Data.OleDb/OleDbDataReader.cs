// Stand-in for System.Data.OleDb.OleDbDataReader (Jet/Access OLE DB provider, Windows only): reads the rows of a
// System.Data.SQLite reader; the record members are those of IDataRecord, which the repository's helpers use.
using System.Data.SQLite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDataRecord, IDisposable
    {
        private readonly SQLiteDataReader reader;

        internal OleDbDataReader(SQLiteDataReader reader)
        {
            this.reader = reader;
        }

        public int FieldCount => this.reader.FieldCount;

        public object this[int i] => this.reader[i];

        public object this[string name] => this.reader[name];

        public bool Read() => this.reader.Read();

        public void Dispose() => this.reader.Dispose();

        public bool GetBoolean(int i) => this.reader.GetBoolean(i);

        public byte GetByte(int i) => this.reader.GetByte(i);

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) => this.reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);

        public char GetChar(int i) => this.reader.GetChar(i);

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) => this.reader.GetChars(i, fieldoffset, buffer, bufferoffset, length);

        public IDataReader GetData(int i) => this.reader.GetData(i);

        public string GetDataTypeName(int i) => this.reader.GetDataTypeName(i);

        public DateTime GetDateTime(int i) => this.reader.GetDateTime(i);

        public decimal GetDecimal(int i) => this.reader.GetDecimal(i);

        public double GetDouble(int i) => this.reader.GetDouble(i);

        public Type GetFieldType(int i) => this.reader.GetFieldType(i);

        public float GetFloat(int i) => this.reader.GetFloat(i);

        public Guid GetGuid(int i) => this.reader.GetGuid(i);

        public short GetInt16(int i) => this.reader.GetInt16(i);

        public int GetInt32(int i) => this.reader.GetInt32(i);

        public long GetInt64(int i) => this.reader.GetInt64(i);

        public string GetName(int i) => this.reader.GetName(i);

        public int GetOrdinal(string name) => this.reader.GetOrdinal(name);

        public string GetString(int i) => this.reader.GetString(i);

        public object GetValue(int i) => this.reader.GetValue(i);

        public int GetValues(object[] values) => this.reader.GetValues(values);

        public bool IsDBNull(int i) => this.reader.IsDBNull(i);
    }
}
