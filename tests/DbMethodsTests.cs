/*
 * Exercises DbMethods against a test database that each test creates anew first: reason
 * configurations added, updated and soft-deleted, the audit row, login with the user's functions,
 * and the failure value of ExecuteQueries.
 */
using System.Data;
using System.Linq;
using DataLayer;
using time.track.logic;
using Xunit;

namespace TimeTrack.Tests {
  public class DbMethodsTests {
    /// <summary>
    /// This reason's name is read through the join on Reasons, so the test database is expected to
    /// name it Doença.
    /// </summary>
    private const string Sickness = "5b1f0c2a-0002-4000-8000-000000000001";
    /// <summary>
    /// Same id as the vacations constant in DbMethods, so its name comes from the query's CASE and
    /// needs no Reasons row.
    /// </summary>
    private const string Vacations = "00000000-0000-0000-0000-000000000000";

    [Fact]
    public void ReasonConfigurationsAreAddedUpdatedAndSoftDeleted() {
      TestDb.Create();
      DbMethods db = new DbMethods();
      db.AddHoursPackageReasonsConfigurations(Sickness, 30);
      db.AddHoursPackageReasonsConfigurations(Vacations, 60);

      DataTable rows = db.GetAllHoursPackageReasonsConfigurations();
      Assert.Equal(2, rows.Rows.Count);
      DataRow sickness = rows.Select("idReasons = '" + Sickness + "'").Single();
      Assert.Equal("Doença", sickness["name"]);
      Assert.Equal("Férias", rows.Select("idReasons = '" + Vacations + "'").Single()["name"]);

      db.UpdateHoursPackageReasonsConfigurations(sickness["id"].ToString(), 45);
      // Converted to long so the check holds whatever integer type the reader gives the minutes
      // column.
      Assert.Equal(45L, System.Convert.ToInt64(db.GetAllHoursPackageReasonsConfigurations().Select("idReasons = '" + Sickness + "'").Single()["minutes"]));

      db.DeleteHoursPackageReasonsConfigurations(sickness["id"].ToString());
      // Deleting only sets deletedAt: the query no longer lists the row, yet the row itself stays
      // in the table.
      Assert.Equal(Vacations, db.GetAllHoursPackageReasonsConfigurations().Rows.Cast<DataRow>().Single()["idReasons"]);
      Assert.NotNull(TestDb.Scalar("SELECT deletedAt FROM HoursPackageReasonsConfigurations WHERE idReasons = '" + Sickness + "'"));
    }

    [Fact]
    public void AuditWritesOneRowWithTheFourDescriptions() {
      TestDb.Create();
      new Logic().Core.addSystemAudit("a1", "pt", "en", "fr", "es", "u1", "Portal");
      DataRow row = TestDb.Query("SELECT * FROM SystemAudit").Rows.Cast<DataRow>().Single();
      Assert.Equal("pt|en|fr|es|u1|Portal", string.Join("|", row["descriptionPT"], row["descriptionEN"], row["descriptionFR"], row["descriptionES"], row["idUser"], row["source"]));
    }

    [Fact]
    public void LoginChecksTheUsersTableAndReadsTheUsersFunctions() {
      TestDb.Create();
      TestDb.Execute("INSERT INTO Users (idUsers, name, username, password) VALUES ('u2', 'Clerk', 'clerk', 'secret')");
      DbMethods db = new DbMethods();
      Assert.Null(db.GetUserId("admin", "wrong"));
      // The admin user is expected to hold this function; the clerk inserted above has no
      // UsersFunctions rows, so its list is empty.
      Assert.Contains("6ed1555a-481d-41e7-aee1-a5eea3c4b336", db.GetUserFunctions(db.GetUserId("admin", "admin")));
      Assert.Empty(db.GetUserFunctions(db.GetUserId("clerk", "secret")));
    }

    [Fact]
    public void ExecuteQueriesReturnsNegativeOnFailure() {
      TestDb.Create();
      // With throwOnError false the failure is logged and -1 returned, while Math.Max keeps every
      // success at zero or more.
      Assert.True(new DbMethods().ExecuteQueries("UPDATE NoSuchTable SET a = 1", false) < 0);
    }
  }
}
