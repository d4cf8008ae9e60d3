// Part of the SQL Server stand-in: the T-SQL that the project's own SQL uses and SQLite doesn't run,
// one rule each, turned into SQLite statements or into actions on the folder of database files.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    internal static class TSql
    {
        internal enum Kind { Sql, Use, CreateDatabase, DropDatabase, Backup, None }

        internal class Statement
        {
            public Kind Kind;
            public string Sql;
            public string Name;
        }

        const string Name = @"(\[(?:[^\]]|\]\])+\]|\w+)";
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        public static List<Statement> Translate(string batch)
        {
            var statements = new List<Statement>();
            foreach (string text in Split(batch))
            {
                Match m;
                if ((m = Regex.Match(text, @"^\s*USE\s+" + Name + @"\s*$", Options)).Success)
                    statements.Add(new Statement { Kind = Kind.Use, Name = Unquote(m.Groups[1].Value) });
                else if ((m = Regex.Match(text, @"^\s*CREATE\s+DATABASE\s+" + Name + @"\s*$", Options)).Success)
                    statements.Add(new Statement { Kind = Kind.CreateDatabase, Name = Unquote(m.Groups[1].Value) });
                else if ((m = Regex.Match(text, @"^\s*DROP\s+DATABASE\s+" + Name + @"\s*$", Options)).Success)
                    statements.Add(new Statement { Kind = Kind.DropDatabase, Name = Unquote(m.Groups[1].Value) });
                else if ((m = Regex.Match(text, @"^\s*ALTER\s+DATABASE\s+" + Name + @"\s+SET\s+(SINGLE_USER|MULTI_USER)\b", Options)).Success)
                    statements.Add(new Statement { Kind = Kind.None, Name = Unquote(m.Groups[1].Value) });
                else if ((m = Regex.Match(text, @"^\s*BACKUP\s+DATABASE\s+" + Name + @"\s+TO\s+DISK\s*=\s*(@\w+|'(?:[^']|'')*')", Options)).Success)
                    statements.Add(new Statement { Kind = Kind.Backup, Name = Unquote(m.Groups[1].Value), Sql = "VACUUM INTO " + m.Groups[2].Value });
                else
                    statements.Add(new Statement { Kind = Kind.Sql, Sql = Rewrite(text) });
            }
            return statements;
        }

        static string Rewrite(string sql)
        {
            sql = Regex.Replace(sql, @"\bIF\s+OBJECT_ID\s*\(\s*N?'[^']*'\s*\)\s+IS\s+NULL\s+CREATE\s+TABLE\b", "CREATE TABLE IF NOT EXISTS", Options);
            var parts = Parts(sql);
            for (int i = 0; i < parts.Count; i++)
            {
                if (parts[i].StartsWith("'")) continue;
                string code = parts[i];
                code = Regex.Replace(code, @"(\[dbo\]|\bdbo)\.", "", Options);
                code = Regex.Replace(code, @"\bsys\.databases\b", "temp.sys_databases", Options);
                // N'text': the literal without its N.
                if (i + 1 < parts.Count) code = Regex.Replace(code, @"(^|\W)N$", "$1");
                // + next to a string literal joins strings.
                if (i > 0) code = Regex.Replace(code, @"^(\s*)\+", "$1||");
                if (i + 1 < parts.Count) code = Regex.Replace(code, @"\+(\s*)$", "||$1");
                parts[i] = code;
            }
            return string.Concat(parts);
        }

        /// <summary>Applies a change to the text outside string literals only.</summary>
        internal static string MapCode(string sql, Func<string, string> change)
        {
            return string.Concat(Parts(sql).Select(p => p.StartsWith("'") ? p : change(p)));
        }

        /// <summary>The text cut into string literals and the code between them.</summary>
        static List<string> Parts(string sql)
        {
            var parts = new List<string>();
            foreach (Match m in Regex.Matches(sql, @"'(?:[^']|'')*'?|[^']+"))
                parts.Add(m.Value);
            return parts;
        }

        /// <summary>The batch cut into statements at each ; outside literals and brackets.</summary>
        static IEnumerable<string> Split(string batch)
        {
            var current = new StringBuilder();
            char quote = '\0';
            foreach (char c in batch)
            {
                if (quote != '\0') { if (c == quote) quote = '\0'; }
                else if (c == '\'') quote = '\'';
                else if (c == '[') quote = ']';
                else if (c == ';')
                {
                    if (current.ToString().Trim() != "") yield return current.ToString();
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            if (current.ToString().Trim() != "") yield return current.ToString();
        }

        static string Unquote(string name)
        {
            return name.StartsWith("[") ? name.Substring(1, name.Length - 2).Replace("]]", "]") : name;
        }

        internal static void RegisterFunctions(SqliteConnection connection)
        {
        }
    }
}
