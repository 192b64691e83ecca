using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Data.Properties;
using DataUtils;
using log4net;
using log4net.Config;
using Microsoft.ApplicationBlocks.Data;

namespace DataLayer {
  /// <summary>
  /// The database calls of the logic and the portal, on the connection string in Settings.
  /// </summary>
  public class DbMethods {
    private const string VacationsReasonId = "00000000-0000-0000-0000-000000000000";
    private const string VacationsName = "Férias";

    private static readonly ILog Log = LogManager.GetLogger("TimeTrack");
    private bool _sendToCloud;

    static DbMethods() {
      // Configured from the host's log4net section; without one, what is logged goes to the console.
      if (ConfigurationManager.GetSection("log4net") != null) {
        XmlConfigurator.Configure();
      } else {
        BasicConfigurator.Configure();
      }
    }

    public bool UseCloud { get; private set; }

    public string AccountID { get; private set; } = "";

    public void SetSendToCloud(bool sendToCloud) {
      _sendToCloud = sendToCloud;
    }

    /// <summary>
    /// Runs a batch of statements. Returns the rows changed, or -1 when the batch fails; the
    /// failure is logged, and thrown as well when throwOnError is true.
    /// </summary>
    public int ExecuteQueries(string queries, bool throwOnError) {
      try {
        return Math.Max(0, Execute(queries));
      } catch (Exception ex) {
        Log.Error("ExecuteQueries failed: " + queries, ex);
        if (throwOnError) {
          throw;
        }
        return -1;
      }
    }

    public DataTable GetParameters() {
      return Query("SELECT name, value FROM Parameters");
    }

    public DataTable GetReasons() {
      return Query("SELECT idReasons, name FROM Reasons WHERE deletedAt IS NULL ORDER BY name");
    }

    public void AddSystemAudit(string idAudit, string descriptionPT, string descriptionEN, string descriptionFR, string descriptionES, string idUser, string source) {
      Execute("INSERT INTO SystemAudit (idSystemAudit, idAudit, descriptionPT, descriptionEN, descriptionFR, descriptionES, idUser, source, createdAt) " +
        "VALUES (@id, @idAudit, @pt, @en, @fr, @es, @idUser, @source, @now)",
        new SqlParameter("@id", Guid.NewGuid().ToString()), new SqlParameter("@idAudit", idAudit), new SqlParameter("@pt", descriptionPT),
        new SqlParameter("@en", descriptionEN), new SqlParameter("@fr", descriptionFR), new SqlParameter("@es", descriptionES),
        new SqlParameter("@idUser", idUser), new SqlParameter("@source", source), Now());
    }

    /// <summary>
    /// The id of the user with this user name and password, or null when there is none.
    /// </summary>
    public string GetUserId(string username, string password) {
      DataTable users = Query("SELECT idUsers FROM Users WHERE deletedAt IS NULL AND username = @username AND password = @password",
        new SqlParameter("@username", username), new SqlParameter("@password", password));
      return users.Rows.Count == 0 ? null : users.Rows[0]["idUsers"].ToString();
    }

    public List<string> GetUserFunctions(string idUser) {
      DataTable functions = Query("SELECT idFunctions FROM UsersFunctions WHERE deletedAt IS NULL AND idUsers = @idUser", new SqlParameter("@idUser", idUser));
      return functions.Rows.Cast<DataRow>().Select(row => row["idFunctions"].ToString()).ToList();
    }

    /// <summary>
    /// The minutes per absence reason: id, idReasons, name and minutes. The vacations row has no
    /// reason of its own and is named as vacations.
    /// </summary>
    public DataTable GetAllHoursPackageReasonsConfigurations() {
      return Query("SELECT h.idHoursPackageReasonsConfigurations AS id, h.idReasons, " +
        "CASE WHEN h.idReasons = @vacationsId THEN @vacationsName ELSE r.name END AS name, h.minutes " +
        "FROM HoursPackageReasonsConfigurations h LEFT JOIN Reasons r ON r.idReasons = h.idReasons " +
        "WHERE h.deletedAt IS NULL ORDER BY name",
        new SqlParameter("@vacationsId", VacationsReasonId), new SqlParameter("@vacationsName", VacationsName));
    }

    public void AddHoursPackageReasonsConfigurations(string idReasons, int minutes) {
      Execute("INSERT INTO HoursPackageReasonsConfigurations (idHoursPackageReasonsConfigurations, idReasons, minutes, createdAt) VALUES (@id, @idReasons, @minutes, @now)",
        new SqlParameter("@id", Guid.NewGuid().ToString()), new SqlParameter("@idReasons", idReasons), new SqlParameter("@minutes", minutes), Now());
    }

    public void UpdateHoursPackageReasonsConfigurations(string id, int minutes) {
      Execute("UPDATE HoursPackageReasonsConfigurations SET minutes = @minutes, updatedAt = @now WHERE deletedAt IS NULL AND idHoursPackageReasonsConfigurations = @id",
        new SqlParameter("@minutes", minutes), Now(), new SqlParameter("@id", id));
    }

    public void DeleteHoursPackageReasonsConfigurations(string id) {
      Execute("UPDATE HoursPackageReasonsConfigurations SET deletedAt = @now WHERE deletedAt IS NULL AND idHoursPackageReasonsConfigurations = @id",
        Now(), new SqlParameter("@id", id));
    }

    private static SqlParameter Now() {
      return new SqlParameter("@now", SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss", false));
    }

    private static DataTable Query(string sql, params SqlParameter[] parameters) {
      return SqlHelper.ExecuteDataset(Settings.Default.ConnectionString, CommandType.Text, sql, parameters).Tables[0];
    }

    private static int Execute(string sql, params SqlParameter[] parameters) {
      return SqlHelper.ExecuteNonQuery(Settings.Default.ConnectionString, CommandType.Text, sql, parameters);
    }
  }
}
