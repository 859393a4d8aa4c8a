/*
 * Builds a database, a table and a role through SMO objects while the connection is in capture
 * mode, so each Create call records its T-SQL instead of running it, then prints the recorded
 * statements in order.
 */
using System;
using System.ComponentModel.Design;
using System.Collections.Specialized;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;


namespace ScriptCapture
{
    class Program
    {
        static void Main(string[] args)
        {
            Server srv = new Server("sqlhost.example");
            ServerConnection SvrConnection = srv.ConnectionContext; 

            // Must be set before any Create call, because statements issued earlier would be
            // executed rather than recorded.
            SvrConnection.SqlExecutionModes = SqlExecutionModes.CaptureSql;

            Database db = new Database(srv, "Test9999");
            db.DatabaseOptions.AnsiNullsEnabled = true;
            db.DatabaseOptions.RecoveryModel = RecoveryModel.Simple;

            db.Create();

            // just add a table creation script to the SqlExecutionModes.CaptureSql output
            Table t = new Table(db, "Customers");
            Column c = new Column(t, "Name", DataType.NVarCharMax);
            // SMO needs at least one column before a table can be created.
            t.Columns.Add(c);
            t.Create();

            DatabaseRole role = new DatabaseRole(db, "Manage");
            role.Create();
            
            // get Sql commands from the captured output
            StringCollection commands = SvrConnection.CapturedSql.Text;

            // Print the generated sql script.
            foreach (string x in commands)
            {       
                Console.WriteLine(x);
            }

        }
    }
}
