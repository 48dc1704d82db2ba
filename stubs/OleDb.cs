// Stand-in for the System.Data.OleDb types that Cdata uses with Microsoft Jet (.mdb), which does
// not exist here. The work is handed on to Mono.Data.Sqlite, behaving as OleDb with Jet does for
// Cdata's calls: parameters bind by position whatever their names, "delete * from" is accepted,
// a Data Source with '\' finds the file, Provider and password are ignored, and Fill and Update
// open the connection themselves.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { VarChar }

    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection inner;

        public OleDbConnection(string connectionString)
        {
            string file = Regex.Match(connectionString, @"Data Source=([^;]*)").Groups[1].Value.Replace('\\', Path.DirectorySeparatorChar);
            inner = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
        }

        public void Open() { inner.Open(); }

        public void Close() { inner.Close(); }

        public void Dispose() { inner.Dispose(); }
    }

    public class OleDbParameter
    {
        public object Value;
        public string SourceColumn;

        public OleDbParameter(string name, object value) { Value = value; }

        public OleDbParameter(string name, OleDbType type, int size, string sourceColumn) { SourceColumn = sourceColumn; }
    }

    public class OleDbCommand
    {
        readonly string sql;
        readonly OleDbConnection cn;
        public readonly List<OleDbParameter> Parameters = new List<OleDbParameter>();

        public OleDbCommand(string sql, OleDbConnection cn)
        {
            this.sql = sql;
            this.cn = cn;
        }

        // Jet's markers are positional: each @name becomes ?, bound in the order added.
        internal SqliteCommand Build()
        {
            string text = Regex.Replace(sql, @"@\w+", "?");
            text = Regex.Replace(text, @"delete\s+\*\s+from", "delete from", RegexOptions.IgnoreCase);
            SqliteCommand c = new SqliteCommand(text, cn.inner);
            foreach (OleDbParameter p in Parameters)
            {
                SqliteParameter sp = new SqliteParameter();
                sp.Value = p.Value;
                if (p.SourceColumn != null) { sp.SourceColumn = p.SourceColumn; }
                c.Parameters.Add(sp);
            }
            return c;
        }

        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(Build().ExecuteReader()); }

        public object ExecuteScalar() { return Build().ExecuteScalar(); }

        public int ExecuteNonQuery() { return Build().ExecuteNonQuery(); }
    }

    public class OleDbDataReader
    {
        readonly SqliteDataReader inner;

        internal OleDbDataReader(SqliteDataReader inner) { this.inner = inner; }

        public bool Read() { return inner.Read(); }

        public object this[int i] { get { return inner[i]; } }
    }

    public class OleDbDataAdapter
    {
        readonly OleDbCommand select;
        public OleDbCommand InsertCommand;

        public OleDbDataAdapter() { }

        public OleDbDataAdapter(OleDbCommand select) { this.select = select; }

        public int Fill(DataTable dt) { return new SqliteDataAdapter(select.Build()).Fill(dt); }

        public int Update(DataTable dt)
        {
            SqliteDataAdapter a = new SqliteDataAdapter();
            a.InsertCommand = InsertCommand.Build();
            return a.Update(dt);
        }
    }
}
