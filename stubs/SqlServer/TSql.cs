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
        internal enum Kind { Sql, Use, CreateDatabase, DropDatabase, Backup, None, CreateFunction, DropFunction }

        internal class Statement
        {
            public Kind Kind;
            public string Sql;
            public string Name;
            public string Parameters;
        }

        const string Name = @"(\[(?:[^\]]|\]\])+\]|\w+)";
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        /// <summary>The batch's statements; lookup gives a stored function's parameter names and body, or null.</summary>
        public static List<Statement> Translate(string batch, Func<string, string[]> lookup)
        {
            var statements = new List<Statement>();
            foreach (string text in Split(Regex.Replace(batch, @"^\s*--.*$", "", RegexOptions.Multiline)))
            {
                Match m;
                if ((m = Regex.Match(text, @"^\s*CREATE\s+FUNCTION\s+(\w+)\s*\((.*?)\)\s*RETURNS\s+TABLE\s+AS\s+RETURN\s*\((.*)\)\s*$", Options)).Success)
                    statements.Add(new Statement { Kind = Kind.CreateFunction, Name = m.Groups[1].Value, Sql = m.Groups[3].Value, Parameters = string.Join(",", Regex.Matches(m.Groups[2].Value, @"@\w+").Cast<Match>().Select(p => p.Value.ToLowerInvariant())) });
                else if ((m = Regex.Match(text, @"^\s*DROP\s+FUNCTION\s+IF\s+EXISTS\s+" + Name + @"\s*$", Options)).Success)
                    statements.Add(new Statement { Kind = Kind.DropFunction, Name = Unquote(m.Groups[1].Value) });
                else if ((m = Regex.Match(text, @"^\s*USE\s+" + Name + @"\s*$", Options)).Success)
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
                    statements.Add(new Statement { Kind = Kind.Sql, Sql = Rewrite(Expand(text, lookup)) });
            }
            return statements;
        }

        /// <summary>A stored inline function called in a FROM: its SELECT, with its parameters bound to the call's arguments.</summary>
        static string Expand(string sql, Func<string, string[]> lookup)
        {
            return Regex.Replace(sql, @"\bFROM\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?\s*\(([^()]*)\)", m =>
            {
                string[] function = lookup(m.Groups[1].Value);
                if (function == null) return m.Value;
                string[] names = function[0].Split(',');
                string[] args = m.Groups[2].Value.Split(',');
                string body = Regex.Replace(function[1], @"@\w+", p =>
                {
                    int i = Array.IndexOf(names, p.Value.ToLowerInvariant());
                    return i < 0 || i >= args.Length ? p.Value : "(" + args[i].Trim() + ")";
                });
                return "FROM (" + body + ") AS " + m.Groups[1].Value;
            }, Options);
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
                code = Regex.Replace(code, @"\bDATEDIFF\s*\(\s*day\s*,\s*(GETDATE\(\)|[^,()]+)\s*,\s*(GETDATE\(\)|[^,()]+)\s*\)", "CAST(julianday(date($2)) - julianday(date($1)) AS INTEGER)", Options);
                code = Regex.Replace(code, @"\bGETDATE\(\)", "datetime('now', 'localtime')", Options);
                // decimal columns keep their values as REAL, so that arithmetic on them gives a real
                // number for whole values too, as SQL Server's gives a decimal.
                code = Regex.Replace(code, @"\bdecimal\s*\(", "decimal_real(", Options);
                code = Regex.Replace(code, @"\bAS\s+varbinary\s*\(\s*(\d+|max)\s*\)", "AS BLOB", Options);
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

        static bool registered;

        internal static void RegisterFunctions()
        {
            if (registered) return;
            SqliteFunction.RegisterFunction(typeof(IsNumeric));
            registered = true;
        }
    }

    /// <summary>T-SQL's ISNUMERIC: 1 where the text reads as a number.</summary>
    [SqliteFunction(Name = "ISNUMERIC", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class IsNumeric : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            double number;
            // Text that double.TryParse reads with NumberStyles.Any and the invariant culture
            // gives 1. SQL Server's ISNUMERIC also gives 1 for a lone '+', '-', '.' or '$' and for
            // '$5'. Here all of these give 0, since they do not parse as a double and the
            // invariant culture's currency sign is ¤.
            return args[0] != null && !(args[0] is DBNull) && double.TryParse(Convert.ToString(args[0], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out number) ? 1 : 0;
        }
    }
}
