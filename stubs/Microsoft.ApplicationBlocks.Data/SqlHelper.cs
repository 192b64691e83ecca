// Stand-in for Microsoft.ApplicationBlocks.Data (the Data Access Application Block), which no
// registry serves, over a SQL Server that can't be had here. It runs each statement on SQLite
// through Mono.Data.Sqlite: the database file is the connection string's Data Source, SqlParameter
// values are bound as SQLite parameters, the T-SQL-only "SET DATEFORMAT" is dropped, and the
// collation Latin1_General_CI_AI (case- and accent-insensitive) is registered.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Microsoft.ApplicationBlocks.Data {
  public sealed class SqlHelper {
    private static readonly Regex SetDateFormat = new Regex(@"SET\s+DATEFORMAT\s+\w+\s*;?", RegexOptions.IgnoreCase);

    static SqlHelper() {
      SqliteFunction.RegisterFunction(typeof(Latin1GeneralCiAi));
    }

    private SqlHelper() { }

    public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters) {
      using (SqliteConnection connection = Open(connectionString))
      using (SqliteCommand command = CreateCommand(connection, commandText, commandParameters)) {
        return command.ExecuteNonQuery();
      }
    }

    public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters) {
      using (SqliteConnection connection = Open(connectionString))
      using (SqliteCommand command = CreateCommand(connection, commandText, commandParameters))
      using (SqliteDataAdapter adapter = new SqliteDataAdapter(command)) {
        DataSet dataSet = new DataSet();
        adapter.Fill(dataSet);
        return dataSet;
      }
    }

    private static SqliteConnection Open(string connectionString) {
      SqliteConnection connection = new SqliteConnection(connectionString);
      connection.Open();
      return connection;
    }

    private static SqliteCommand CreateCommand(SqliteConnection connection, string commandText, SqlParameter[] commandParameters) {
      SqliteCommand command = new SqliteCommand(SetDateFormat.Replace(commandText, ""), connection);
      foreach (SqlParameter parameter in commandParameters ?? new SqlParameter[0]) {
        string name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
        command.Parameters.Add(new SqliteParameter(name, parameter.Value ?? DBNull.Value));
      }
      return command;
    }

    /// <summary>
    /// Compares text with case and accents folded, as SQL Server's Latin1_General_CI_AI does.
    /// </summary>
    [SqliteFunction(Name = "Latin1_General_CI_AI", FuncType = FunctionType.Collation)]
    private sealed class Latin1GeneralCiAi : SqliteFunction {
      public override int Compare(string param1, string param2) {
        return string.CompareOrdinal(Fold(param1), Fold(param2));
      }

      private static string Fold(string text) {
        string decomposed = (text ?? "").Normalize(NormalizationForm.FormD);
        string letters = new string(decomposed.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
        return letters.ToUpperInvariant();
      }
    }
  }
}
