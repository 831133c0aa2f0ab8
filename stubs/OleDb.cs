// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which Mono lacks: it hands the
// window's SQL, unchanged, to SQLite, on the file that the connection string's data source names.
// Compiled only where the OS is not Windows; there these classes of the program's namespace are
// found before System.Data.OleDb's.
namespace 淘宝记账王
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Globalization;
    using System.IO;
    using Microsoft.Data.Sqlite;

    public class OleDbConnection
    {
        internal SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            // As with Jet, a relative data source is the working directory's, and a missing file
            // fails at Open rather than being created.
            string dataSource = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["data source"];
            this.sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.GetFullPath(dataSource), Mode = SqliteOpenMode.ReadWrite }.ToString());
            // Jet's format(date, pattern), where m is the month.
            this.sqlite.CreateFunction<DateTime, string, string>("format", (date, pattern) => date.ToString(pattern.Replace('m', 'M'), CultureInfo.InvariantCulture));
        }

        public void Open()
        {
            this.sqlite.Open();
        }

        public void Close()
        {
            this.sqlite.Close();
        }
    }

    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            this.SelectCommand = new SqliteCommand(selectCommandText, selectConnection.sqlite);
        }

        public override int Fill(DataSet dataSet)
        {
            int rows = base.Fill(dataSet);
            // With no rows SQLite gives a computed column no type and it arrives as byte[], for
            // which the grid makes no column; Jet still shows it, so it is typed object here.
            if (rows == 0)
            {
                foreach (DataColumn column in dataSet.Tables[0].Columns)
                {
                    if (column.DataType == typeof(byte[]))
                    {
                        column.DataType = typeof(object);
                    }
                }
            }
            return rows;
        }
    }
}
