/*
 * Tests of the hours-bank configuration page driven through PageFixture. Each test opens the page,
 * sets controls as a user would and passes a handler's name to Call. It then checks the controls,
 * the registered scripts and the rows in the test database. The opening test pins what the stored
 * parameters put into the controls, and the checkbox and spin-edit tests pin which options enable
 * or clear each other. The save tests cover validation, writing and auditing only the changes, and
 * the reasons grid's create and delete. Every test starts from a new PageFixture.
 */
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using DevExpress.Web;
using Xunit;

namespace TimeTrack.Tests {
  public class PageTests {
    [Fact]
    public void OpeningFillsTheControlsFromTheStoredParameters() {
      PageFixture fixture = new PageFixture();
      fixture.Open();
      // The stored parameters have package hours on, a 60 minute daily maximum and a 15 minute
      // round block. The weekday drop-down's text lists the chosen day names, each ended by ';'.
      // Its list box selects the values 2 to 6, matching the stored HourPackageDayToUse of
      // 2;3;4;5;6;.
      Assert.True(fixture.Control<ASPxCheckBox>("ASPxCheckBoxUsePackageHours").Checked);
      Assert.Equal("60", fixture.Control<ASPxSpinEdit>("ASPxSpinEditHourPackageMaxDayMinutes").Text);
      Assert.Equal("15", fixture.Control<ASPxComboBox>("ASPxComboBoxRoundMinutes").Text);
      Assert.Equal("Segunda-feira;Terça-feira;Quarta-feira;Quinta-feira;Sexta-feira;", fixture.Control<ASPxDropDownEdit>("ASPxDropDownEdit1").Text);
      Assert.Equal(new object[] { "2", "3", "4", "5", "6" }, fixture.ListBox("ASPxDropDownEdit1").SelectedItems.Select(item => item.Value));
      Assert.Equal(3, fixture.ListBox("ASPxDropDownEditReasons").Items.Count);
      Assert.Equal("Banco de horas", fixture.Control<System.Web.UI.WebControls.Label>("Label28").Text);
      // The Sunday full-day box and the round combo start disabled even though package hours are
      // on, so each also depends on its own checkbox, as the next test shows.
      Assert.False(fixture.Control<ASPxCheckBox>("ASPxCheckBoxSundayFullDay").Enabled);
      Assert.False(fixture.Control<ASPxComboBox>("ASPxComboBoxRoundMinutes").Enabled);
      Assert.True(fixture.Control<ASPxSpinEdit>("ASPxSpinEditHourPackageMaxDayMinutes").Enabled);
    }

    [Fact]
    public void CheckboxRulesEnableAndExclude() {
      PageFixture fixture = new PageFixture();
      fixture.Open();
      ASPxCheckBox full = fixture.Control<ASPxCheckBox>("ASPxCheckBoxSundayFullDay");
      ASPxCheckBox half = fixture.Control<ASPxCheckBox>("ASPxCheckBoxSundayHalfDay");
      ASPxCheckBox fixedValue = fixture.Control<ASPxCheckBox>("ASPxCheckBoxSundayFixedValue");
      // Checking the Sunday-different box enables its day options, but the fixed-value spin edit
      // stays off until its own checkbox is checked.
      fixture.Control<ASPxCheckBox>("ASPxCheckBoxSundayDiferent").Checked = true;
      fixture.Call("ASPxCheckBoxSundayDiferent_CheckedChanged");
      Assert.True(full.Enabled);
      Assert.False(fixture.Control<ASPxSpinEdit>("ASPxSpinEditSundayFixedValue").Enabled);

      // Full day, half day and fixed value exclude each other: the handler of the box just checked
      // clears the one checked before. Checking fixed value also enables its spin edit.
      full.Checked = half.Checked = true;
      fixture.Call("ASPxCheckBoxSundayHalfDay_CheckedChanged");
      Assert.False(full.Checked);
      fixedValue.Checked = true;
      fixture.Call("ASPxCheckBoxSundayFixedValue_CheckedChanged");
      Assert.False(half.Checked);
      Assert.True(fixture.Control<ASPxSpinEdit>("ASPxSpinEditSundayFixedValue").Enabled);

      // Round lower and round higher likewise exclude each other, and both are enabled only once
      // Use round values is checked.
      ASPxCheckBox lower = fixture.Control<ASPxCheckBox>("ASPxCheckBoxRoundLower");
      ASPxCheckBox higher = fixture.Control<ASPxCheckBox>("ASPxCheckBoxRoundHigher");
      fixture.Control<ASPxCheckBox>("ASPxCheckBoxUseRoundValues").Checked = true;
      fixture.Call("ASPxCheckBoxUseRoundValues_CheckedChanged");
      Assert.True(lower.Enabled);
      lower.Checked = true;
      fixture.Call("ASPxCheckBoxRoundLower_CheckedChanged");
      higher.Checked = true;
      fixture.Call("ASPxCheckBoxRoundHigher_CheckedChanged");
      Assert.False(lower.Checked);

      // Unchecking package hours disables the package fields and also the Sunday and round options
      // that were enabled above.
      fixture.Control<ASPxCheckBox>("ASPxCheckBoxUsePackageHours").Checked = false;
      fixture.Call("ASPxCheckBoxUsePackageHours_CheckedChanged");
      Assert.False(fixture.Control<ASPxSpinEdit>("ASPxSpinEditHourPackageMaxDayMinutes").Enabled);
      Assert.False(full.Enabled);
      Assert.False(lower.Enabled);
    }

    [Fact]
    public void RoundBlockStaysChosenWhenPackageHoursGoOffAndOnInAPostback() {
      PageFixture fixture = new PageFixture();
      fixture.Open();
      // After a postback from the round combo, turning package hours off and back on in the same
      // request must leave its 15 minute block chosen.
      fixture.Postback("ASPxComboBoxRoundMinutes");
      ASPxCheckBox usePackageHours = fixture.Control<ASPxCheckBox>("ASPxCheckBoxUsePackageHours");
      usePackageHours.Checked = false;
      fixture.Call("ASPxCheckBoxUsePackageHours_CheckedChanged");
      usePackageHours.Checked = true;
      fixture.Call("ASPxCheckBoxUsePackageHours_CheckedChanged");
      Assert.Equal("15", fixture.Control<ASPxComboBox>("ASPxComboBoxRoundMinutes").Text);
    }

    [Fact]
    public void ExtraHoursModesAreExclusive() {
      PageFixture fixture = new PageFixture();
      fixture.Open();
      ASPxSpinEdit toExtra = fixture.Control<ASPxSpinEdit>("ASPxSpinEditHourPackageFirstToExtraHours");
      ASPxSpinEdit toPackage = fixture.Control<ASPxSpinEdit>("ASPxSpinEditHourPackageFirstToPackageHours");
      ASPxSpinEdit percent = fixture.Control<ASPxSpinEdit>("ASPxSpinEditHoursPackagePercent");
      // The three ways to split extra time are exclusive: setting one and calling its handler
      // zeroes the others and keeps its own value. For example, percent 50 zeroes the 30
      // first-to-package minutes, and first-to-package 10 then zeroes the 20 first-to-extra
      // minutes and stays 10.
      toPackage.Value = 30;
      percent.Value = 50;
      fixture.Call("ASPxSpinEditHoursPackagePercent_ValueChanged");
      Assert.Equal("0", toPackage.Text);
      toExtra.Value = 20;
      fixture.Call("ASPxSpinEditHourPackageFirstToExtraHours_ValueChanged");
      Assert.Equal("0", percent.Text);
      toPackage.Value = 10;
      fixture.Call("ASPxSpinEditHourPackageFirstToPackageHours_ValueChanged");
      Assert.Equal("0", toExtra.Text);
      Assert.Equal("10", toPackage.Text);
    }

    [Fact]
    public void SaveWithEmptyRequiredFieldsWarnsAndSavesNothing() {
      PageFixture fixture = new PageFixture();
      fixture.Open();
      // With two required spin edits blank, save registers an AlertWarning script listing each
      // missing field's label after ' - '. It marks only the empty fields with fieldBorderStyle
      // and writes no parameter or audit row.
      fixture.Control<ASPxSpinEdit>("ASPxSpinEditHourPackageMaxDayMinutes").Text = "";
      fixture.Control<ASPxSpinEdit>("ASPxSpinEditHoursPackagePercent").Text = "";
      fixture.Call("ButtonSave_Click");
      string scripts = fixture.Scripts();
      Assert.Contains("AlertWarning", scripts);
      Assert.Contains(" - Tempo máximo a contar por dia (minutos)", scripts);
      Assert.Contains(" - Percentagem para o banco de horas", scripts);
      Assert.Equal("fieldBorderStyle", fixture.Control<ASPxSpinEdit>("ASPxSpinEditHoursPackagePercent").CssClass);
      Assert.Equal("", fixture.Control<ASPxSpinEdit>("ASPxSpinEditHourPackageMaxMonthMinutes").CssClass);
      // A count of parameter rows with updatedAt shows whether the save wrote anything.
      Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM Parameters WHERE updatedAt IS NOT NULL"));
      Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM SystemAudit"));
    }

    [Fact]
    public void SaveWritesOnlyTheChangesAuditsThemInFourLanguagesAndReloads() {
      PageFixture fixture = new PageFixture();
      fixture.Open();
      // Moving the daily maximum from 60 to 90 and selecting weekday value 1 changes exactly two
      // parameters. HourPackageDayToUse becomes 1;2;3;4;5;6;, HourPackageMaxDayMinutes becomes 90,
      // and only these two rows get updatedAt.
      fixture.Control<ASPxSpinEdit>("ASPxSpinEditHourPackageMaxDayMinutes").Text = "90";
      fixture.ListBox("ASPxDropDownEdit1").Items[0].Selected = true;
      fixture.Call("ButtonSave_Click");

      Assert.Contains("Dados gravados com sucesso", fixture.Scripts());
      DataTable changed = TestDb.Query("SELECT name, value FROM Parameters WHERE updatedAt IS NOT NULL ORDER BY name");
      Assert.Equal(new[] { "HourPackageDayToUse=1;2;3;4;5;6;", "HourPackageMaxDayMinutes=90" }, changed.Rows.Cast<DataRow>().Select(row => row["name"] + "=" + row["value"]));
      // The save reloads the logic's parameters, so the new value is current without another load.
      Assert.Equal(90, fixture.Logic.Parameters.HourPackageMaxDayMinutes);
      // Save writes a single audit row for the admin user. It describes each change as "label:
      // from old to new" in Portuguese, English, French and Spanish.
      DataRow audit = TestDb.Query("SELECT * FROM SystemAudit").Rows.Cast<DataRow>().Single();
      Assert.Equal(PageFixture.AdminId, audit["idUser"]);
      Assert.Contains("Tempo máximo a contar por dia (minutos): de 60 para 90", (string)audit["descriptionPT"]);
      Assert.Contains("Maximum time to count per day (minutes): from 60 to 90", (string)audit["descriptionEN"]);
      Assert.Contains("Temps maximal à compter par jour (minutes) : de 60 à 90", (string)audit["descriptionFR"]);
      Assert.Contains("Tiempo máximo a contar por día (minutos): de 60 a 90", (string)audit["descriptionES"]);
    }

    [Fact]
    public void SaveKeepsAStoredRoundBlockTheComboLacks() {
      PageFixture fixture = new PageFixture();
      // A round block of 45 is written straight into the database and loaded before the page
      // opens. Saving an unrelated change must keep 45 rather than replace it with a combo value.
      TestDb.Execute("UPDATE Parameters SET value = '45' WHERE name = 'HourPackageRoundValuesBlock'");
      fixture.Logic.LoadParameters("/tmp/pictures");
      fixture.Open();
      fixture.Control<ASPxSpinEdit>("ASPxSpinEditHourPackageMaxDayMinutes").Text = "90";
      fixture.Call("ButtonSave_Click");
      Assert.Contains("Dados gravados com sucesso", fixture.Scripts());
      Assert.Equal("90", TestDb.Scalar("SELECT value FROM Parameters WHERE name = 'HourPackageMaxDayMinutes'"));
      Assert.Equal(45, fixture.Logic.Parameters.HourPackageRoundValuesBlock);
    }

    [Fact]
    public void ReasonsAreAddedUpdatedAndDeleted() {
      PageFixture fixture = new PageFixture();
      fixture.Open();
      ASPxListBox reasons = fixture.ListBox("ASPxDropDownEditReasons");
      ASPxGridView grid = fixture.Control<ASPxGridView>("ASPxGridViewReasons");
      // Creating twice for the same selected reason yields two rows, both at 45 minutes, so the
      // earlier row of that reason also takes the new minutes.
      reasons.Items[0].Selected = true;
      fixture.Control<ASPxCheckBox>("ASPxCheckBoxVacations").Checked = true;
      fixture.Control<ASPxSpinEdit>("ASPxSpinEditReasonsMinutes").Value = 30;
      fixture.Call("ASPxButtonReasonsCreate_Click");
      fixture.Control<ASPxSpinEdit>("ASPxSpinEditReasonsMinutes").Value = 45;
      fixture.Call("ASPxButtonReasonsCreate_Click");
      DataTable rows = fixture.Logic.DbMethods.GetAllHoursPackageReasonsConfigurations();
      Assert.Equal(new[] { "45", "45" }, rows.Rows.Cast<DataRow>().Select(row => row["minutes"].ToString()));
      Assert.Contains(rows.Rows.Cast<DataRow>(), row => (string)row["name"] == "Férias");

      // Delete with no grid row chosen only warns and removes nothing.
      fixture.Call("ASPxButtonReasonsDelete_Click");
      Assert.Contains("Tem de escolher uma linha para apagar", fixture.Scripts());
      Assert.Equal(2, fixture.Logic.DbMethods.GetAllHoursPackageReasonsConfigurations().Rows.Count);

      string firstId = rows.Rows[0]["id"].ToString();
      // Post data naming the first row's id makes the grid pick that row, so delete removes it and
      // leaves only the second.
      grid.LoadPostData("grid", new NameValueCollection { { "grid", firstId } });
      fixture.Call("ASPxButtonReasonsDelete_Click");
      DataTable left = fixture.Logic.DbMethods.GetAllHoursPackageReasonsConfigurations();
      Assert.Equal(rows.Rows[1]["id"], left.Rows.Cast<DataRow>().Single()["id"]);
    }
  }
}
