// Stand-in for SQL Server, part 2 of 2: runs the T-SQL that the project sends on SQLite, one
// database file per database name, rewriting what the two dialects write differently.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>One result of a statement: a row set (Columns set) or a count of changed rows.</summary>
    class Result
    {
        public string[] Columns;
        public string[] DeclaredTypes;
        public List<object[]> Rows = new List<object[]>();
        public int Count;
    }

    class Engine : IDisposable
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        static readonly string[] StatementStarts = { "begin", "commit", "rollback", "insert", "update", "delete", "select", "create", "drop", "alter", "set", "declare", "exec", "execute", "if", "return", "go" };

        readonly SqliteConnection db;
        SqliteTransaction tx;
        /// <summary>SET XACT_ABORT: off on a new or reset connection.</summary>
        public bool XactAbort;

        public Engine(string file, bool create)
        {
            db = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = file,
                Mode = create ? SqliteOpenMode.ReadWriteCreate : SqliteOpenMode.ReadWrite,
                Pooling = false,
                DefaultTimeout = 30
            }.ToString());
            db.Open();
            db.CreateFunction("len", (string s) => s == null ? (int?)null : s.TrimEnd(' ').Length);
            // A negative count gives an empty string from right and left here, whereas SQL
            // Server's RIGHT and LEFT raise an error for a negative length.
            db.CreateFunction("right", (string s, int n) => s == null ? null : n >= s.Length ? s : s.Substring(s.Length - Math.Max(n, 0)));
            db.CreateFunction("left", (string s, int n) => s == null ? null : n >= s.Length ? s : s.Substring(0, Math.Max(n, 0)));
            // getdate gives text in the form yyyy-MM-dd HH:mm:ss.fff here, not a datetime value as
            // SQL Server's GETDATE does.
            db.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
            Run("create table if not exists __procs (name text primary key collate nocase, body text)", null);
        }

        /// <summary>Runs a script: batches parted by lines that hold only GO.</summary>
        public void RunScript(string path)
        {
            foreach (string batch in Regex.Split(File.ReadAllText(path), @"^\s*go\s*$", I | RegexOptions.Multiline))
            {
                if (batch.Trim().Length > 0)
                {
                    Execute(batch, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), new List<Result>());
                }
            }
        }

        /// <summary>Rolls back a transaction left open (connection reset, error, close).</summary>
        public void Rollback()
        {
            if (tx != null)
            {
                tx.Rollback();
                tx.Dispose();
                tx = null;
            }
        }

        /// <summary>
        /// Runs a batch statement by statement, adding each result to results; the variables hold
        /// the parameters and take what select @x = ... assigns. A constraint error ends only its
        /// statement, as in SQL Server, and is thrown when the batch is done; with XACT_ABORT on,
        /// and on any other error, an open transaction is rolled back and the error is thrown.
        /// </summary>
        public void Execute(string batch, Dictionary<string, object> vars, List<Result> results)
        {
            try
            {
                Match proc = Regex.Match(Regex.Replace(batch, @"\A(\s*--[^\n]*\n)+", ""), @"^\s*create\s+proc(edure)?\s+([\w\.\[\]]+)(.*?)\s+as\s+(.*)$", I);
                if (proc.Success)
                {
                    // Only the name and the body after AS are kept, and the parameter list in
                    // group 3 is dropped, so declared parameter defaults are not applied as in SQL
                    // Server. A procedure of the same name is overwritten here, where SQL Server's
                    // CREATE PROCEDURE fails.
                    Run("insert or replace into __procs (name, body) values (@n, @b)",
                        new Dictionary<string, object> { { "@n", proc.Groups[2].Value.Trim('[', ']') }, { "@b", proc.Groups[4].Value } });
                    results.Add(new Result());
                    return;
                }
                SqliteException failed = null;
                foreach (string statement in Split(batch))
                {
                    try
                    {
                        results.Add(Statement(statement, vars));
                    }
                    catch (SqliteException e) when (e.SqliteErrorCode == 19 && !XactAbort)
                    {
                        // Only the first constraint error of the batch is kept and thrown, whereas
                        // SQL Server reports the error of each failing statement.
                        failed = failed ?? e;
                    }
                }
                if (failed != null) throw failed;
            }
            catch
            {
                Rollback();
                throw;
            }
        }

        /// <summary>The body of a stored procedure, or null.</summary>
        public string Procedure(string name)
        {
            Result r = Run("select body from __procs where name = @n", new Dictionary<string, object> { { "@n", name.Trim('[', ']') } });
            return r.Rows.Count > 0 ? (string)r.Rows[0][0] : null;
        }

        Result Statement(string sql, Dictionary<string, object> vars)
        {
            string head = sql.TrimStart().ToLowerInvariant();
            if (Regex.IsMatch(head, @"^begin\s+tran(saction)?\b"))
            {
                // A nested BEGIN TRANSACTION is ignored and the first COMMIT ends the whole
                // transaction, unlike SQL Server, which counts nesting in @@TRANCOUNT and commits
                // only at the outermost COMMIT.
                if (tx == null) tx = db.BeginTransaction();
                return new Result();
            }
            if (Regex.IsMatch(head, @"^commit(\s+tran(saction)?)?\b"))
            {
                if (tx != null) { tx.Commit(); tx.Dispose(); tx = null; }
                return new Result();
            }
            if (Regex.IsMatch(head, @"^rollback(\s+tran(saction)?)?\b"))
            {
                Rollback();
                return new Result();
            }
            Match assign = Regex.Match(sql, @"^\s*(?:select|set)\s+(@\w+)\s*=\s*(.*)$", I);
            if (assign.Success)
            {
                Result value = Run("select " + assign.Groups[2].Value, vars);
                vars[assign.Groups[1].Value] = value.Rows.Count > 0 ? value.Rows[0][0] : null;
                return new Result();
            }
            // Other SET options, such as NOCOUNT, are accepted and ignored, so row counts are
            // still reported where SQL Server would leave them out.
            if (head.StartsWith("set ") || head.StartsWith("go"))
            {
                Match xactAbort = Regex.Match(head, @"^set\s+xact_abort\s+(on|off)\b");
                if (xactAbort.Success) XactAbort = xactAbort.Groups[1].Value == "on";
                return new Result();
            }
            return Run(sql, vars);
        }

        Result Run(string sql, Dictionary<string, object> vars)
        {
            using (SqliteCommand command = db.CreateCommand())
            {
                command.Transaction = tx;
                command.CommandText = Translate(sql);
                foreach (Match name in Regex.Matches(command.CommandText, @"@\w+"))
                {
                    object value;
                    if (vars != null && vars.TryGetValue(name.Value, out value) && !command.Parameters.Contains(name.Value))
                    {
                        command.Parameters.AddWithValue(name.Value, value ?? DBNull.Value);
                    }
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    Result result = new Result();
                    if (reader.FieldCount == 0)
                    {
                        result.Count = Math.Max(reader.RecordsAffected, 0);
                        return result;
                    }
                    result.Columns = new string[reader.FieldCount];
                    result.DeclaredTypes = new string[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        result.Columns[i] = reader.GetName(i);
                        try { result.DeclaredTypes[i] = reader.GetDataTypeName(i); } catch (Exception) { result.DeclaredTypes[i] = ""; }
                    }
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        for (int i = 0; i < row.Length; i++)
                        {
                            if (row[i] is DBNull) row[i] = null;
                        }
                        result.Rows.Add(row);
                    }
                    result.Count = result.Rows.Count;
                    return result;
                }
            }
        }

        /// <summary>Parts a batch at ';' and at new lines that start a statement, outside literals and brackets.</summary>
        public static List<string> Split(string batch)
        {
            List<string> parts = new List<string>();
            StringBuilder current = new StringBuilder();
            int depth = 0;
            for (int i = 0; i < batch.Length; i++)
            {
                char c = batch[i];
                if (c == '-' && i + 1 < batch.Length && batch[i + 1] == '-')
                {
                    while (i + 1 < batch.Length && batch[i + 1] != '\n') i++;
                    continue;
                }
                if (c == '\'')
                {
                    int end = LiteralEnd(batch, i);
                    current.Append(batch, i, end - i + 1);
                    i = end;
                    continue;
                }
                if (c == '(') depth++;
                if (c == ')') depth--;
                bool cut = depth == 0 && (c == ';' || (c == '\n' && StartsStatement(batch, i + 1)));
                if (cut)
                {
                    if (current.ToString().Trim().Length > 0) parts.Add(current.ToString());
                    current.Clear();
                    if (c == ';') continue;
                }
                current.Append(c);
            }
            if (current.ToString().Trim().Length > 0) parts.Add(current.ToString());
            return parts;
        }

        /// <summary>The index of the quote that closes the literal opened at start ('' stays inside), else the last index.</summary>
        static int LiteralEnd(string text, int start)
        {
            int end = start + 1;
            while (end < text.Length)
            {
                if (text[end] == '\'' && (end + 1 >= text.Length || text[end + 1] != '\'')) return end;
                end += text[end] == '\'' ? 2 : 1;
            }
            return text.Length - 1;
        }

        static bool StartsStatement(string text, int at)
        {
            Match word = Regex.Match(text.Substring(at), @"^\s*([A-Za-z]+)");
            return word.Success && Array.IndexOf(StatementStarts, word.Groups[1].Value.ToLowerInvariant()) >= 0;
        }

        /// <summary>Rewrites the T-SQL forms that SQLite writes otherwise.</summary>
        public static string Translate(string sql)
        {
            // N'text' literals, outside other literals
            StringBuilder plain = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                if (sql[i] == '\'')
                {
                    int end = LiteralEnd(sql, i);
                    plain.Append(sql, i, end - i + 1);
                    i = end;
                }
                else if ((sql[i] == 'N' || sql[i] == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !char.IsLetterOrDigit(sql[i - 1]) && sql[i - 1] != '_'))
                {
                    continue;
                }
                else
                {
                    plain.Append(sql[i]);
                }
            }
            sql = plain.ToString().Trim();
            sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+not\s+null)?(\s+primary\s+key)?", "integer primary key autoincrement", I);
            sql = Regex.Replace(sql, @"\(\s*max\s*\)", "", I);
            sql = Regex.Replace(sql, @"\bisnull\s*\(", "ifnull(", I);
            // TOP is rewritten only when the statement starts with it and gives a bare number; a
            // TOP in a subquery or written as TOP (n) reaches SQLite unchanged, whereas SQL Server
            // takes both.
            Match top = Regex.Match(sql, @"^select\s+(distinct\s+)?top\s+(\d+)\s+", I);
            if (top.Success)
            {
                sql = "select " + top.Groups[1].Value + sql.Substring(top.Length) + " limit " + top.Groups[2].Value;
            }
            if (Regex.IsMatch(sql, @"^select\s", I))
            {
                Match from = Regex.Match(sql, @"\sfrom\s", I);
                int cut = from.Success ? from.Index : sql.Length;
                sql = Regex.Replace(sql.Substring(0, cut), @"'([^']+)'\s*=\s*('(?:[^']|'')*'|[^,\s]+)", "$2 as \"$1\"") + sql.Substring(cut);
            }
            return sql;
        }

        public void Dispose()
        {
            Rollback();
            db.Dispose();
        }
    }
}
