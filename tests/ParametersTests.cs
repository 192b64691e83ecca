/*
 * Tests of Parameters and Logic.LoadParameters against a new test database. LoadedLogic creates
 * the database and loads a logic from it. Rows builds a name/value table shaped like the stored
 * parameters for the loading rules. The tests cover how stored rows map to properties, that a save
 * writes only changed properties, how stored names are matched, the reporting period placed in
 * Utils, the language names and the month, year and schedule lists.
 */
using System;
using System.Data;
using time.track.logic;
using time.track.logic.Resources.Localization;
using time.track.utils;
using Xunit;

namespace TimeTrack.Tests {
  public class ParametersTests {
    /// <summary>
    /// Each call gives a fresh database and a logic loaded from it. The pictures path reaches
    /// PicturesLocation with a backslash appended.
    /// </summary>
    private static Logic LoadedLogic() {
      TestDb.Create();
      Logic logic = new Logic();
      logic.LoadParameters("/tmp/pictures");
      return logic;
    }

    /// <summary>
    /// Takes names and values in pairs, so the count must be even; for example Rows("a", "1", "b",
    /// "2") gives two rows.
    /// </summary>
    private static DataTable Rows(params string[] nameValues) {
      DataTable table = new DataTable();
      table.Columns.Add("name");
      table.Columns.Add("value");
      for (int i = 0; i < nameValues.Length; i += 2) {
        table.Rows.Add(nameValues[i], nameValues[i + 1]);
      }
      return table;
    }

    [Fact]
    public void LoadParametersReadsTheStoredRowsAndTheAuxiliaryData() {
      Logic logic = LoadedLogic();
      Parameters parameters = logic.Parameters;
      Assert.True(parameters.UseHourPackage);
      Assert.Equal(420, parameters.HourPackageMaxMonthPass);
      Assert.Equal("2;3;4;5;6;", parameters.HourPackageDayToUse);
      Assert.Equal(3, parameters.AllAuxTab.Reasons.Rows.Count);
      Assert.Equal("/tmp/pictures\\", parameters.PicturesLocation);
      Assert.NotNull(parameters.AppVersionName);
    }

    [Fact]
    public void LoadParametersRowRules() {
      // The starting values 77 and "9" show which rows are skipped. Names match in any case, and
      // the stored names extraHour3030 and initHourNightShift set RoundExtraHours and
      // ExtraHourNightShift. A ServerVersion row, a value that fails to parse and an unknown name
      // all leave properties unchanged, and the Language text maps to its enum.
      Parameters parameters = new Parameters(new Logic()) { HourPackageMaxDayMinutes = 77, ServerVersion = "9" };
      parameters.LoadParameters(parameters, Rows(
        "hourpackagemaxmonthminutes", "300",
        "extraHour3030", "True",
        "initHourNightShift", "2000-01-01 22:00:00",
        "ServerVersion", "1",
        "HourPackageMaxDayMinutes", "not a number",
        "NoSuchParameter", "1",
        "Language", "fr-FR"));
      Assert.Equal(300, parameters.HourPackageMaxMonthMinutes);
      Assert.True(parameters.RoundExtraHours);
      Assert.Equal(22, parameters.ExtraHourNightShift.Hour);
      Assert.Equal("9", parameters.ServerVersion);
      Assert.Equal(77, parameters.HourPackageMaxDayMinutes);
      Assert.Equal(Parameters.AppLanguage.fr_FR, parameters.Language);
    }

    [Fact]
    public void SaveParametersWritesOnlyTheChangedPropertiesAndReloads() {
      Logic logic = LoadedLogic();
      Parameters current = logic.Parameters;
      Parameters changed = current.ShallowCopy();
      // An unchanged copy reports no modified properties.
      Assert.Empty(current.GetModifiedProperties(current, changed));
      changed.HourPackageMaxDayMinutes = 90;
      // The quote checks that a value containing ' is stored exactly as given.
      changed.HourPackageDayToUse = "1;'7;";
      changed.Language = Parameters.AppLanguage.en_GB;

      // Only the three changed properties are written, each stamping updatedAt, and a successful
      // save returns zero or more.
      Assert.True(current.SaveParameters(current, changed) >= 0);

      Assert.Equal("90", TestDb.Scalar("SELECT value FROM Parameters WHERE name = 'HourPackageMaxDayMinutes'"));
      Assert.Equal("1;'7;", TestDb.Scalar("SELECT value FROM Parameters WHERE name = 'HourPackageDayToUse'"));
      Assert.Equal("en-GB", TestDb.Scalar("SELECT value FROM Parameters WHERE name = 'Language'"));
      Assert.Equal(3L, TestDb.Scalar("SELECT COUNT(*) FROM Parameters WHERE updatedAt IS NOT NULL"));
      logic.LoadParameters("/tmp/pictures");
      Assert.Equal(90, logic.Parameters.HourPackageMaxDayMinutes);
      Assert.Equal("1;'7;", logic.Parameters.HourPackageDayToUse);
      // The stored language is read back by loading the rows into a new Parameters rather than
      // through logic.Parameters.
      Assert.Equal(Parameters.AppLanguage.en_GB, logic.Parameters.LoadParameters(new Parameters(logic), logic.DbMethods.GetParameters()).Language);
    }

    [Fact]
    public void SaveParametersMatchesNamesWithOtherCaseOrAccentsAndMappedNames() {
      Logic logic = LoadedLogic();
      // The month-minutes row is renamed with other case and an accent, and rows are added for the
      // mapped name extraHour3030 and for ServerVersion. The save must still update the renamed
      // row by match and the mapped row, but leave ServerVersion at 0.
      TestDb.Execute("UPDATE Parameters SET name = 'hourpackagemáxmonthminutes' WHERE name = 'HourPackageMaxMonthMinutes'");
      TestDb.Execute("INSERT INTO Parameters (idParameters, name, value) VALUES ('x1', 'extraHour3030', 'False'), ('x2', 'ServerVersion', '0')");
      Parameters current = logic.Parameters;
      Parameters changed = current.ShallowCopy();
      changed.HourPackageMaxMonthMinutes = 240;
      changed.RoundExtraHours = true;
      changed.ServerVersion = "5";

      current.SaveParameters(current, changed);

      Assert.Equal("240", TestDb.Scalar("SELECT value FROM Parameters WHERE idParameters = '0a5e1c4e-0001-4000-8000-000000000014'"));
      Assert.Equal("True", TestDb.Scalar("SELECT value FROM Parameters WHERE name = 'extraHour3030'"));
      Assert.Equal("0", TestDb.Scalar("SELECT value FROM Parameters WHERE name = 'ServerVersion'"));
    }

    [Fact]
    public void SaveParametersWithoutChangesDoesNotTouchTheDatabase() {
      Logic logic = LoadedLogic();
      // The connection now points at a file that cannot be opened. A save without changes still
      // returns 1 because it never reaches the database, while a real change returns a negative
      // result.
      global::Data.Properties.Settings.Default.ConnectionString = "Data Source=/nonexistent/dir/none.db";
      Parameters current = logic.Parameters;
      Assert.Equal(1, current.SaveParameters(current, current.ShallowCopy()));
      Parameters changed = current.ShallowCopy();
      changed.HourPackageMaxDayMinutes = 1;
      Assert.True(current.SaveParameters(current, changed) < 0);
    }

    [Fact]
    public void LoadConfigurationParametroWorksOutTheReportingPeriod() {
      Logic logic = LoadedLogic();
      Parameters parameters = logic.Parameters;
      DateTime now = DateTime.Now;
      DateTime firstOfMonth = new DateTime(now.Year, now.Month, 1);

      // With start day 0 and no grace days, the period runs from the first of this month to the
      // last second of yesterday.
      parameters.StartDayOfPeriod = 0;
      parameters.NumberOfDaysToChangePeriod = 0;
      parameters.LoadConfigurationParametro("p");
      Assert.Equal(firstOfMonth, Utils.appStartDate);
      Assert.Equal(now.Date.AddSeconds(-1), Utils.appEndDate);

      // Within the grace days the previous full period is reported.
      parameters.NumberOfDaysToChangePeriod = 40;
      // Forty grace days always exceed today's day of the month, so the whole previous month is
      // reported, ending one second before this month began.
      parameters.LoadConfigurationParametro("p");
      Assert.Equal(firstOfMonth.AddMonths(-1), Utils.appStartDate);
      Assert.Equal(firstOfMonth.AddSeconds(-1), Utils.appEndDate);

      // Day 31 is clamped to the month's end; a start later than today moves back a month.
      parameters.StartDayOfPeriod = 31;
      parameters.NumberOfDaysToChangePeriod = 0;
      parameters.LoadConfigurationParametro("p");
      // For example, in a 30 day month day 31 gives the 30th, and if that moment is still ahead,
      // the start is the same day a month earlier.
      DateTime clamped = new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month));
      Assert.Equal(clamped > DateTime.Now ? clamped.AddMonths(-1) : clamped, Utils.appStartDate);
      // Working out the period also leaves Language at pt_PT.
      Assert.Equal(Parameters.AppLanguage.pt_PT, parameters.Language);
    }

    [Fact]
    public void LanguageNamesMapBothWaysAndUnknownFallsBackToPortuguese() {
      Parameters parameters = new Parameters(new Logic());
      // Every enum value survives the round trip through its string name. Names match only
      // exactly, so 'EN-GB' in other case and the empty string both fall back to pt_PT.
      foreach (Parameters.AppLanguage language in Enum.GetValues(typeof(Parameters.AppLanguage))) {
        Assert.Equal(language, parameters.GetEnumLanguage(parameters.GetStringLanguage(language)));
      }
      Assert.Equal(Parameters.AppLanguage.pt_PT, parameters.GetEnumLanguage("EN-GB"));
      Assert.Equal(Parameters.AppLanguage.pt_PT, parameters.GetEnumLanguage(""));
    }

    [Fact]
    public void LoadAuxiliarParametersBuildsTheLists() {
      Parameters parameters = new Parameters(new Logic());
      parameters.LoadAuxiliarParameters();
      // Months follow the Resx month names, and years run from ten before to ten after the current
      // year, 21 entries. There are 12 schedule operations, the last being every Sunday.
      Assert.Equal(12, parameters.Months.Count);
      Assert.Equal(Resx.January, parameters.Months[0]);
      Assert.Equal(Resx.December, parameters.Months[11]);
      Assert.Equal(21, parameters.Years.Count);
      Assert.Equal(DateTime.Now.Year - 10, parameters.Years[0]);
      Assert.Equal(DateTime.Now.Year + 10, parameters.Years[20]);
      Assert.Equal(12, parameters.SchedulesOperations.Count);
      Assert.Equal(Resx.EverySunday, parameters.SchedulesOperations[11]);
    }
  }
}
