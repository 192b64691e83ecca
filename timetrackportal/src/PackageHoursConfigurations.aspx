<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/Site.Master" Inherits="time.track.portal.PackageHoursConfigurations" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
  <asp:Panel ID="MainPanel" runat="server">
    <h2><asp:Label ID="Label28" runat="server" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
      <ContentTemplate>
      <table>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxUsePackageHours" runat="server" AutoPostBack="true" OnCheckedChanged="ASPxCheckBoxUsePackageHours_CheckedChanged" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxAutomaticallyApproved" runat="server" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxNegativeValues" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelDaysToUsePackageHours" runat="server" /></td><td>
          <dx:ASPxDropDownEdit ID="ASPxDropDownEdit1" runat="server"><DropDownWindowTemplate><dx:ASPxListBox ID="listBox" runat="server" Rows="8" /></DropDownWindowTemplate></dx:ASPxDropDownEdit></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelDaysToUsePackageHoursNegative" runat="server" /></td><td>
          <dx:ASPxDropDownEdit ID="ASPxDropDownEditDaysToUsePackageHoursNegative" runat="server"><DropDownWindowTemplate><dx:ASPxListBox ID="listBoxDaysToUsePackageHoursNegative" runat="server" Rows="8" /></DropDownWindowTemplate></dx:ASPxDropDownEdit></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxHourPackagePermitDiscountEffectiveWorkLessThanExpectedWork" runat="server" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxAutomaticallyUsePackageHoursAbsences" runat="server" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxAutomaticallyUsePackageHoursDelays" runat="server" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxPermitDiscountFullDayOfAbsence" runat="server" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxShowExtraHours" runat="server" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxHolidayFullDay" runat="server" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxHourPackageNotCountNightWork" runat="server" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxSundayDiferent" runat="server" AutoPostBack="true" OnCheckedChanged="ASPxCheckBoxSundayDiferent_CheckedChanged" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxSundayFullDay" runat="server" AutoPostBack="true" OnCheckedChanged="ASPxCheckBoxSundayFullDay_CheckedChanged" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxSundayHalfDay" runat="server" AutoPostBack="true" OnCheckedChanged="ASPxCheckBoxSundayHalfDay_CheckedChanged" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxSundayFixedValue" runat="server" AutoPostBack="true" OnCheckedChanged="ASPxCheckBoxSundayFixedValue_CheckedChanged" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelSundayFixedValue" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditSundayFixedValue" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageMinDayMinutes" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageMinDayMinutes" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageMaxDayMinutes" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageMaxDayMinutes" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageMaxMonthMinutes" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageMaxMonthMinutes" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageMaxMonthPass" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageMaxMonthPass" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageMaxQuarterPass" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageMaxQuarterPass" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageMaxDayMinutesNegative" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageMaxDayMinutesNegative" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageMaxMonthMinutesNegative" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageMaxMonthMinutesNegative" runat="server" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxUseRoundValues" runat="server" AutoPostBack="true" OnCheckedChanged="ASPxCheckBoxUseRoundValues_CheckedChanged" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxRoundLower" runat="server" AutoPostBack="true" OnCheckedChanged="ASPxCheckBoxRoundLower_CheckedChanged" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxRoundHigher" runat="server" AutoPostBack="true" OnCheckedChanged="ASPxCheckBoxRoundHigher_CheckedChanged" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelRoundMinutes" runat="server" /></td><td><dx:ASPxComboBox ID="ASPxComboBoxRoundMinutes" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageFirstToExtraHours" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageFirstToExtraHours" runat="server" AutoPostBack="true" OnValueChanged="ASPxSpinEditHourPackageFirstToExtraHours_ValueChanged" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageFirstToPackageHours" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageFirstToPackageHours" runat="server" AutoPostBack="true" OnValueChanged="ASPxSpinEditHourPackageFirstToPackageHours_ValueChanged" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHoursPackagePercent" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHoursPackagePercent" runat="server" AutoPostBack="true" OnValueChanged="ASPxSpinEditHoursPackagePercent_ValueChanged" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageNumberOfMinutesToAccumulateForEachExtraHours" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageNumberOfMinutesToAccumulateForEachExtraHours" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours" runat="server" /></td><td>
          <dx:ASPxDropDownEdit ID="ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours" runat="server"><DropDownWindowTemplate><dx:ASPxListBox ID="listBoxHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours" runat="server" Rows="8" /></DropDownWindowTemplate></dx:ASPxDropDownEdit></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxHourPackageOnlyUnroundedTimeOfExtraHoursCounts" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageFirstHourPercentage" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageFirstHourPercentage" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageSecondHourPercentage" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageSecondHourPercentage" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageThirdHourPercentage" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageThirdHourPercentage" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageSaturdayPercentage" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageSaturdayPercentage" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageSundayPercentage" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageSundayPercentage" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageHolidayPercentage" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageHolidayPercentage" runat="server" /></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxHourPackageNeedEmployeeJustification" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageHolidayFixedValue" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageHolidayFixedValue" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelHourPackageHolidayMinTimeToUseFixedValue" runat="server" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditHourPackageHolidayMinTimeToUseFixedValue" runat="server" /></td></tr>
      </table>
      <dx:ASPxButton ID="ButtonSave" runat="server" Text="<%$ Resources:Portal, Save %>" OnClick="ButtonSave_Click" />
      <asp:Panel ID="GridPanel" runat="server">
        <h3><asp:Label ID="LabelAbsences" runat="server" Text="<%$ Resources:Portal, MinutesPerAbsenceReason %>" /></h3>
        <table>
        <tr><td><dx:ASPxLabel ID="ASPxLabelReasonsMinutes" runat="server" Text="<%$ Resources:Portal, Minutes %>" /></td><td><dx:ASPxSpinEdit ID="ASPxSpinEditReasonsMinutes" runat="server" /></td></tr>
        <tr><td><dx:ASPxLabel ID="ASPxLabelReasons" runat="server" Text="<%$ Resources:Portal, Reasons %>" /></td><td>
          <dx:ASPxDropDownEdit ID="ASPxDropDownEditReasons" runat="server"><DropDownWindowTemplate><dx:ASPxListBox ID="listBoxReasons" runat="server" Rows="6" /></DropDownWindowTemplate></dx:ASPxDropDownEdit></td></tr>
        <tr><td colspan="2"><dx:ASPxCheckBox ID="ASPxCheckBoxVacations" runat="server" Text="<%$ Resources:Portal, Vacations %>" /></td></tr>
        </table>
        <dx:ASPxButton ID="ASPxButtonReasonsCreate" runat="server" Text="<%$ Resources:Portal, AddOrUpdate %>" OnClick="ASPxButtonReasonsCreate_Click" />
        <dx:ASPxButton ID="ASPxButtonReasonsEdit" runat="server" Text="<%$ Resources:Portal, Refresh %>" OnClick="ASPxButtonReasonsEdit_Click" />
        <dx:ASPxButton ID="ASPxButtonReasonsDelete" runat="server" Text="<%$ Resources:Portal, Delete %>" OnClick="ASPxButtonReasonsDelete_Click" />
        <dx:ASPxGridView ID="ASPxGridViewReasons" runat="server">
          <Columns>
            <dx:GridViewDataTextColumn FieldName="name" Caption="<%$ Resources:Portal, Reason %>" />
            <dx:GridViewDataTextColumn FieldName="minutes" Caption="<%$ Resources:Portal, Minutes %>" />
          </Columns>
        </dx:ASPxGridView>
      </asp:Panel>
      </ContentTemplate>
    </asp:UpdatePanel>
  </asp:Panel>
</asp:Content>
