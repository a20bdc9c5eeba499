// Stand-in for System.Data.SqlServerCe (SQL Server Compact's ADO.NET provider): the members the two programs call, over SQLite (Mono.Data.Sqlite).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }

        // SQLite のエラーを SqlCeException にして投げ直す
        internal static T Run<T>(Func<T> f)
        {
            try { return f(); }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }
    }

    public class SqlCeConnection : IDisposable
    {
        internal SqliteConnection Inner;

        static SqlCeConnection()
        {
            SqliteFunction.RegisterFunction(typeof(LenFunction));
            SqliteFunction.RegisterFunction(typeof(BigintFunction));
            SqliteFunction.RegisterFunction(typeof(Varbinary8Function));
        }

        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }

        internal bool IsOpen => Inner != null && Inner.State == ConnectionState.Open;

        public void Open()
        {
            var cs = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            string path = (string)cs["Data Source"];
            string dataDir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            path = path.Replace("|DataDirectory|", dataDir).Replace('\\', '/');

            // 無いファイルは作らずにエラー（SQL CE と同じ）。ロールバックジャーナルのまま。
            var b = new SqliteConnectionStringBuilder { DataSource = path, FailIfMissing = true };
            if (Inner == null) Inner = new SqliteConnection(b.ToString());
            SqlCeException.Run(() =>
            {
                Inner.Open();
                // 二つのプロセスが同じファイルに書くので、ロック中は待つ
                using (var c = new SqliteCommand("PRAGMA busy_timeout = 30000", Inner)) c.ExecuteNonQuery();
                return 0;
            });
        }

        public void Close() { if (Inner != null) Inner.Close(); }

        public void Dispose()
        {
            if (Inner != null) Inner.Dispose();
            Inner = null;
        }

        //SQL CE の既定 (ReadCommitted): 初めの書き込みまでロックしない
        public SqlCeTransaction BeginTransaction() =>
            new SqlCeTransaction(SqlCeException.Run(() => Inner.BeginTransaction(IsolationLevel.ReadCommitted)));

        public SqlCeCommand CreateCommand() => new SqlCeCommand(null, this);
    }

    public class SqlCeTransaction
    {
        internal readonly SqliteTransaction Inner;
        internal SqlCeTransaction(SqliteTransaction inner) { Inner = inner; }
        public void Commit() { SqlCeException.Run(() => { Inner.Commit(); return 0; }); }
        public void Rollback() { SqlCeException.Run(() => { Inner.Rollback(); return 0; }); }
        public void Dispose() { Inner.Dispose(); }
    }

    public class SqlCeParameter
    {
        public SqlCeParameter(string parameterName, SqlDbType dbType, int size)
        {
            ParameterName = parameterName; SqlDbType = dbType; Size = size;
        }
        internal SqlCeParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }

        public string ParameterName { get; set; }
        public SqlDbType SqlDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    public class SqlCeParameterCollection : List<SqlCeParameter>
    {
        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            var p = new SqlCeParameter(parameterName, value);
            Add(p);
            return p;
        }

        public new SqlCeParameter Add(SqlCeParameter p) { base.Add(p); return p; }

        public SqlCeParameter Add(string parameterName, SqlDbType dbType) => Add(new SqlCeParameter(parameterName, dbType, 0));

        public SqlCeParameter this[string parameterName] =>
            Find(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
    }

    public class SqlCeCommand : IDisposable
    {
        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText; Connection = connection;
        }

        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeTransaction Transaction { get; set; }
        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        // 変換した SQL とパラメータで SQLite のコマンドを作る
        internal SqliteCommand Build()
        {
            var c = new SqliteCommand(TSql.Translate(CommandText), Connection.Inner);
            if (Transaction != null) c.Transaction = Transaction.Inner;
            foreach (var p in Parameters)
                c.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value ?? DBNull.Value));
            return c;
        }

        public int ExecuteNonQuery()
        {
            using (var c = Build()) return SqlCeException.Run(() => c.ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            using (var c = Build())
            {
                object r = SqlCeException.Run(() => c.ExecuteScalar());
                // SQL CE の COUNT(*) は int
                if (r is long && TSql.CountQuery.IsMatch(c.CommandText)) r = (int)(long)r;
                return r;
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            var c = Build();
            return new SqlCeDataReader(c, SqlCeException.Run(() => c.ExecuteReader()));
        }

        public void Dispose() { }
    }

    public class SqlCeDataReader : IDisposable
    {
        readonly SqliteCommand cmd;
        readonly SqliteDataReader inner;
        internal SqlCeDataReader(SqliteCommand cmd, SqliteDataReader inner) { this.cmd = cmd; this.inner = inner; }

        public bool Read() => SqlCeException.Run(() => inner.Read());
        public object this[int i] => inner[i];
        public void Close() { inner.Close(); cmd.Dispose(); }
        public void Dispose() => Close();
    }

    public class SqlCeDataAdapter : IDisposable
    {
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
            : this(new SqlCeCommand(selectCommandText, connection)) { }

        public SqlCeCommand SelectCommand { get; set; }

        // 接続が閉じていれば開いて、終わったら閉じる（DbDataAdapter と同じ）
        public int Fill(DataSet dataSet)
        {
            var cn = SelectCommand.Connection;
            bool opened = !cn.IsOpen;
            if (opened) cn.Open();
            try
            {
                using (var c = SelectCommand.Build())
                using (var a = new SqliteDataAdapter(c))
                    return SqlCeException.Run(() => a.Fill(dataSet));
            }
            finally { if (opened) cn.Close(); }
        }

        public void Dispose() { }
    }

    // T-SQL の書き方を SQLite の書き方へ直す。文字列リテラルの中は触らない。
    static class TSql
    {
        internal static readonly Regex CountQuery = new Regex(@"^\s*SELECT\s+COUNT\s*\(\s*\*\s*\)", RegexOptions.IgnoreCase);
        static readonly Regex Pieces = new Regex(@"'[^']*'?|[^']+");
        static readonly Regex AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+\S+\s+ALTER\s+COLUMN\b", RegexOptions.IgnoreCase);
        static readonly Regex Insert = new Regex(@"\bINSERT\s+(?!INTO\b)", RegexOptions.IgnoreCase);
        static readonly Regex Top = new Regex(@"\bSELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        static readonly Regex ToBigint = new Regex(@"\bCONVERT\s*\(\s*bigint\s*,", RegexOptions.IgnoreCase);
        static readonly Regex ToVarbinary8 = new Regex(@"\bCONVERT\s*\(\s*varbinary\s*\(\s*8\s*\)\s*,", RegexOptions.IgnoreCase);

        internal static string Translate(string sql)
        {
            if (sql == null) return null;
            if (AlterColumn.IsMatch(sql)) return "SELECT 0";   // 列の型変更は SQLite では不要
            string limit = null;
            var sb = new StringBuilder();
            foreach (Match m in Pieces.Matches(sql))
            {
                string s = m.Value;
                if (s[0] != '\'')
                {
                    s = Insert.Replace(s, "INSERT INTO ");
                    s = Top.Replace(s, t => { limit = t.Groups[1].Value; return "SELECT "; });
                    s = ToBigint.Replace(s, "CE_BIGINT(");
                    s = ToVarbinary8.Replace(s, "CE_VARBINARY8(");
                }
                sb.Append(s);
            }
            if (limit == null) return sb.ToString();
            string r = sb.ToString().TrimEnd();
            bool semi = r.EndsWith(";");
            if (semi) r = r.Substring(0, r.Length - 1);
            return r + " LIMIT " + limit + (semi ? ";" : "");
        }
    }

    // LEN(x): 末尾の空白を除いた文字数
    [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
    class LenFunction : SqliteFunction
    {
        public override object Invoke(object[] args) =>
            args[0] == null || args[0] is DBNull ? (object)DBNull.Value : args[0].ToString().TrimEnd(' ').Length;
    }

    // CONVERT(bigint, x): 8 バイトのビッグエンディアン（rownum）も数値（rowver）も Int64 に
    [SqliteFunction(Name = "CE_BIGINT", Arguments = 1, FuncType = FunctionType.Scalar)]
    class BigintFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return DBNull.Value;
            if (args[0] is byte[] b)
            {
                long v = 0;
                foreach (byte x in b) v = (v << 8) | x;
                return v;
            }
            return Convert.ToInt64(args[0]);
        }
    }

    // CONVERT(varbinary(8), n): Int64 を 8 バイトのビッグエンディアンに
    [SqliteFunction(Name = "CE_VARBINARY8", Arguments = 1, FuncType = FunctionType.Scalar)]
    class Varbinary8Function : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return DBNull.Value;
            long v = Convert.ToInt64(args[0]);
            var b = new byte[8];
            for (int i = 7; i >= 0; i--, v >>= 8) b[i] = (byte)v;
            return b;
        }
    }
}
