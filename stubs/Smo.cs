// Stand-in for SMO and SQL Server: Create only captures its T-SQL, nothing is sent.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Microsoft.SqlServer.Management.Common
{
    public enum SqlExecutionModes { ExecuteSql, CaptureSql }

    public class CapturedSql
    {
        public StringCollection Text { get; } = new();
    }

    public class ServerConnection
    {
        public SqlExecutionModes SqlExecutionModes { get; set; }
        public CapturedSql CapturedSql { get; } = new();

        internal void Execute(params string[] statements)
        {
            if (SqlExecutionModes == SqlExecutionModes.CaptureSql)
            {
                CapturedSql.Text.AddRange(statements);
            }
        }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    public enum RecoveryModel { Simple }

    public class DataType(string sql)
    {
        public static readonly DataType NVarCharMax = new("nvarchar(max)");
        public override string ToString() => sql;
    }

    public class Server(string name)
    {
        public string Name { get; } = name;
        public Common.ServerConnection ConnectionContext { get; } = new();
    }

    public class DatabaseOptions
    {
        internal readonly List<string> Settings = new();
        /// <summary>
        /// These options are write-only in this stub, unlike SMO, where they can also be read back;
        /// each assignment appends another SET clause, and Database.Create replays those clauses in
        /// order after CREATE DATABASE.
        /// </summary>
        public bool AnsiNullsEnabled { set => Settings.Add("ANSI_NULLS " + (value ? "ON" : "OFF")); }
        public RecoveryModel RecoveryModel { set => Settings.Add("RECOVERY " + value.ToString().ToUpperInvariant()); }
    }

    public class Database(Server parent, string name)
    {
        public DatabaseOptions DatabaseOptions { get; } = new();

        public void Create()
        {
            parent.ConnectionContext.Execute("CREATE DATABASE [" + name + "]");
            foreach (string setting in DatabaseOptions.Settings)
            {
                parent.ConnectionContext.Execute("ALTER DATABASE [" + name + "] SET " + setting);
            }
        }

        internal void Execute(string statement) => parent.ConnectionContext.Execute("USE [" + name + "]", statement);
    }

    public class Table(Database parent, string name)
    {
        public List<Column> Columns { get; } = new();
        public void Create() => parent.Execute("CREATE TABLE [dbo].[" + name + "](" + string.Join(", ", Columns) + ")");
    }

    public class Column(Table parent, string name, DataType dataType)
    {
        public Table Parent { get; } = parent;
        public override string ToString() => "[" + name + "] " + dataType;
    }

    public class DatabaseRole(Database parent, string name)
    {
        public void Create() => parent.Execute("CREATE ROLE [" + name + "]");
    }
}
