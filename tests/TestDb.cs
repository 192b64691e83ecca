/*
 * Creates a uniquely named database file in the temp folder from sql/schema.sql beside the test
 * binaries, then points the data layer's shared connection string at it. Query, Execute and Scalar
 * run raw SQL on whatever that setting holds. Because the connection string is one static setting,
 * the assembly attribute turns off parallel test runs.
 */
using System;
using System.Data;
using System.IO;
using Data.Properties;
using Microsoft.ApplicationBlocks.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TimeTrack.Tests {
  /// <summary>
  /// A new database file made from the data layer's schema script, set as the data layer's
  /// connection string.
  /// </summary>
  internal static class TestDb {
    public static string Create() {
      string file = Path.Combine(Path.GetTempPath(), "timetrack-test-" + Guid.NewGuid().ToString("N") + ".db");
      string connection = "Data Source=" + file;
      string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql", "schema.sql"));
      SqlHelper.ExecuteNonQuery(connection, CommandType.Text, schema);
      Settings.Default.ConnectionString = connection;
      return connection;
    }

    public static DataTable Query(string sql) {
      return SqlHelper.ExecuteDataset(Settings.Default.ConnectionString, CommandType.Text, sql).Tables[0];
    }

    public static void Execute(string sql) {
      SqlHelper.ExecuteNonQuery(Settings.Default.ConnectionString, CommandType.Text, sql);
    }

    public static object Scalar(string sql) {
      DataTable table = Query(sql);
      // Scalar gives null when there are no rows, otherwise the first column of the first row;
      // COUNT(*) comes back as a long, as the tests compare it.
      return table.Rows.Count == 0 ? null : table.Rows[0][0];
    }
  }
}
