using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using DevExpress.Web;
using LogicShared = time.track.logic.Shared;
using Resx = time.track.logic.Resources.Localization.Resx;
using UtilsShared = time.track.utils.Shared;

namespace time.track.portal {
    
    
    /// <summary>
    /// Admin page for the hours-bank rules. It loads the stored parameters into the controls,
    /// writes every change back in one save, keeps a per-reason table of minutes to deduct, and
    /// records page views and changes in the system audit in four languages.
    /// </summary>
    public class PackageHoursConfigurations : BasePage {
        
        /// <summary>
        /// The order of these codes sets the order of the four audit descriptions. Index 0 to 3 are
        /// passed to addSystemAudit in that order, and every loop and every changes array here
        /// relies on the same length and order.
        /// </summary>
        private static readonly string[] AuditLanguages = new string[] { "PT", "EN", "FR", "ES" };
        
        /// <summary>
        /// Fixed value stored as idReasons for the vacations row. That row is looked up and
        /// inserted or updated like any other reason, but it comes from the Vacations checkbox
        /// rather than the reasons list.
        /// </summary>
        private const string VacationsReasonId = "00000000-0000-0000-0000-000000000000";
        
        /// <summary>
        /// The rounding-block rows bound to ASPxComboBoxRoundMinutes.
        /// </summary>
        private DataTable dtRoundMinutes;
        
        /// <summary>
        /// The reasons configurations from the last LoadGrid, kept in the session so that postbacks
        /// rebind the grid and the reasons buttons read the same rows.
        /// </summary>
        private DataTable dtHoursPackageReasonsConfigurations {
            get { return (DataTable)Session["dtHoursPackageReasonsConfigurations"]; }
            set { Session["dtHoursPackageReasonsConfigurations"] = value; }
        }
        
        /// <summary>
        /// lblAccountType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblAccountType;
        
        /// <summary>
        /// txtLName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtLName;
        
        /// <summary>
        /// rqLName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rqLName;
        
        /// <summary>
        /// txtAddress1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtAddress1;
        
        /// <summary>
        /// rqAddress control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rqAddress;
        
        /// <summary>
        /// MainPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel MainPanel;
        
        /// <summary>
        /// GridPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel GridPanel;
        
        /// <summary>
        /// ImageTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image ImageTitle;
        
        /// <summary>
        /// Label28 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label28;
        
        /// <summary>
        /// UpdatePanel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// ASPxCheckBoxUsePackageHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxUsePackageHours;
        
        /// <summary>
        /// ButtonSave control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxButton ButtonSave;
        
        /// <summary>
        /// ASPxCheckBoxAutomaticallyApproved control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxAutomaticallyApproved;
        
        /// <summary>
        /// ASPxLabelDaysToUsePackageHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelDaysToUsePackageHours;
        
        /// <summary>
        /// ASPxDropDownEdit1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxDropDownEdit ASPxDropDownEdit1;
        
        /// <summary>
        /// ASPxCheckBoxHourPackagePermitDiscountEffectiveWorkLessThanExpectedWork control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxHourPackagePermitDiscountEffectiveWorkLessThanExpectedWork;
        
        /// <summary>
        /// ASPxCheckBoxNegativeValues control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxNegativeValues;
        
        /// <summary>
        /// ASPxLabelDaysToUsePackageHoursNegative control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelDaysToUsePackageHoursNegative;
        
        /// <summary>
        /// ASPxDropDownEditDaysToUsePackageHoursNegative control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxDropDownEdit ASPxDropDownEditDaysToUsePackageHoursNegative;
        
        /// <summary>
        /// ASPxCheckBoxAutomaticallyUsePackageHoursAbsences control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxAutomaticallyUsePackageHoursAbsences;
        
        /// <summary>
        /// ASPxCheckBoxPermitDiscountFullDayOfAbsence control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxPermitDiscountFullDayOfAbsence;
        
        /// <summary>
        /// ASPxCheckBoxHolidayFullDay control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxHolidayFullDay;
        
        /// <summary>
        /// ASPxCheckBoxSundayDiferent control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxSundayDiferent;
        
        /// <summary>
        /// ASPxCheckBoxAutomaticallyUsePackageHoursDelays control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxAutomaticallyUsePackageHoursDelays;
        
        /// <summary>
        /// ASPxCheckBoxShowExtraHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxShowExtraHours;
        
        /// <summary>
        /// ASPxCheckBoxHourPackageNotCountNightWork control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxHourPackageNotCountNightWork;
        
        /// <summary>
        /// ASPxCheckBoxSundayFullDay control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxSundayFullDay;
        
        /// <summary>
        /// ASPxCheckBoxSundayFixedValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxSundayFixedValue;
        
        /// <summary>
        /// ASPxCheckBoxSundayHalfDay control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxSundayHalfDay;
        
        /// <summary>
        /// ASPxLabelSundayFixedValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelSundayFixedValue;
        
        /// <summary>
        /// ASPxSpinEditSundayFixedValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditSundayFixedValue;
        
        /// <summary>
        /// ASPxLabelHourPackageMinDayMinutes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageMinDayMinutes;
        
        /// <summary>
        /// ASPxSpinEditHourPackageMinDayMinutes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageMinDayMinutes;
        
        /// <summary>
        /// ASPxLabelHourPackageMaxMonthMinutes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageMaxMonthMinutes;
        
        /// <summary>
        /// ASPxSpinEditHourPackageMaxMonthMinutes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageMaxMonthMinutes;
        
        /// <summary>
        /// ASPxLabelHourPackageMaxQuarterPass control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageMaxQuarterPass;
        
        /// <summary>
        /// ASPxSpinEditHourPackageMaxQuarterPass control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageMaxQuarterPass;
        
        /// <summary>
        /// ASPxLabelHourPackageMaxDayMinutes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageMaxDayMinutes;
        
        /// <summary>
        /// ASPxSpinEditHourPackageMaxDayMinutes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageMaxDayMinutes;
        
        /// <summary>
        /// ASPxLabelHourPackageMaxMonthPass control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageMaxMonthPass;
        
        /// <summary>
        /// ASPxSpinEditHourPackageMaxMonthPass control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageMaxMonthPass;
        
        /// <summary>
        /// ASPxLabelHourPackageMaxDayMinutesNegative control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageMaxDayMinutesNegative;
        
        /// <summary>
        /// ASPxSpinEditHourPackageMaxDayMinutesNegative control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageMaxDayMinutesNegative;
        
        /// <summary>
        /// ASPxLabelHourPackageMaxMonthMinutesNegative control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageMaxMonthMinutesNegative;
        
        /// <summary>
        /// ASPxSpinEditHourPackageMaxMonthMinutesNegative control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageMaxMonthMinutesNegative;
        
        /// <summary>
        /// ASPxCheckBoxUseRoundValues control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxUseRoundValues;
        
        /// <summary>
        /// ASPxCheckBoxRoundLower control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxRoundLower;
        
        /// <summary>
        /// ASPxLabelRoundMinutes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelRoundMinutes;
        
        /// <summary>
        /// ASPxComboBoxRoundMinutes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxComboBox ASPxComboBoxRoundMinutes;
        
        /// <summary>
        /// ASPxCheckBoxRoundHigher control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxRoundHigher;
        
        /// <summary>
        /// ASPxLabelHourPackageFirstToExtraHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageFirstToExtraHours;
        
        /// <summary>
        /// ASPxSpinEditHourPackageFirstToExtraHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageFirstToExtraHours;
        
        /// <summary>
        /// ASPxLabelHoursPackagePercent control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHoursPackagePercent;
        
        /// <summary>
        /// ASPxSpinEditHoursPackagePercent control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHoursPackagePercent;
        
        /// <summary>
        /// ASPxLabelHourPackageFirstToPackageHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageFirstToPackageHours;
        
        /// <summary>
        /// ASPxSpinEditHourPackageFirstToPackageHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageFirstToPackageHours;
        
        /// <summary>
        /// ASPxLabelHourPackageNumberOfMinutesToAccumulateForEachExtraHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageNumberOfMinutesToAccumulateForEachExtraHours;
        
        /// <summary>
        /// ASPxSpinEditHourPackageNumberOfMinutesToAccumulateForEachExtraHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageNumberOfMinutesToAccumulateForEachExtraHours;
        
        /// <summary>
        /// ASPxCheckBoxHourPackageOnlyUnroundedTimeOfExtraHoursCounts control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxHourPackageOnlyUnroundedTimeOfExtraHoursCounts;
        
        /// <summary>
        /// ASPxLabelHourPackageFirstHourPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageFirstHourPercentage;
        
        /// <summary>
        /// ASPxSpinEditHourPackageFirstHourPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageFirstHourPercentage;
        
        /// <summary>
        /// ASPxLabelHourPackageThirdHourPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageThirdHourPercentage;
        
        /// <summary>
        /// ASPxSpinEditHourPackageThirdHourPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageThirdHourPercentage;
        
        /// <summary>
        /// ASPxLabelHourPackageSundayPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageSundayPercentage;
        
        /// <summary>
        /// ASPxSpinEditHourPackageSundayPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageSundayPercentage;
        
        /// <summary>
        /// ASPxLabelHourPackageHolidayFixedValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageHolidayFixedValue;
        
        /// <summary>
        /// ASPxSpinEditHourPackageHolidayFixedValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageHolidayFixedValue;
        
        /// <summary>
        /// ASPxLabelHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours;
        
        /// <summary>
        /// ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxDropDownEdit ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours;
        
        /// <summary>
        /// ASPxCheckBoxHourPackageNeedEmployeeJustification control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxHourPackageNeedEmployeeJustification;
        
        /// <summary>
        /// ASPxLabelHourPackageSecondHourPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageSecondHourPercentage;
        
        /// <summary>
        /// ASPxSpinEditHourPackageSecondHourPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageSecondHourPercentage;
        
        /// <summary>
        /// ASPxLabelHourPackageSaturdayPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageSaturdayPercentage;
        
        /// <summary>
        /// ASPxSpinEditHourPackageSaturdayPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageSaturdayPercentage;
        
        /// <summary>
        /// ASPxLabelHourPackageHolidayPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageHolidayPercentage;
        
        /// <summary>
        /// ASPxSpinEditHourPackageHolidayPercentage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageHolidayPercentage;
        
        /// <summary>
        /// ASPxLabelHourPackageHolidayMinTimeToUseFixedValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelHourPackageHolidayMinTimeToUseFixedValue;
        
        /// <summary>
        /// ASPxSpinEditHourPackageHolidayMinTimeToUseFixedValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditHourPackageHolidayMinTimeToUseFixedValue;
        
        /// <summary>
        /// LabelAbsences control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelAbsences;
        
        /// <summary>
        /// ASPxLabelReasonsMinutes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelReasonsMinutes;
        
        /// <summary>
        /// ASPxSpinEditReasonsMinutes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxSpinEdit ASPxSpinEditReasonsMinutes;
        
        /// <summary>
        /// ASPxLabelReasons control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLabel ASPxLabelReasons;
        
        /// <summary>
        /// ASPxDropDownEditReasons control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxDropDownEdit ASPxDropDownEditReasons;
        
        /// <summary>
        /// ASPxCheckBoxVacations control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxCheckBox ASPxCheckBoxVacations;
        
        /// <summary>
        /// ASPxButtonReasonsCreate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxButton ASPxButtonReasonsCreate;
        
        /// <summary>
        /// ASPxButtonReasonsEdit control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxButton ASPxButtonReasonsEdit;
        
        /// <summary>
        /// ASPxGridViewReasons control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxGridView ASPxGridViewReasons;
        
        /// <summary>
        /// ASPxButtonReasonsDelete control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DevExpress.Web.ASPxButton ASPxButtonReasonsDelete;
        
        /// <summary>
        /// Gives typed access to the site master page, so callers need no cast of base.Master.
        /// </summary>
        public new MasterPage Master {
            get {
                return (MasterPage)base.Master;
            }
        }
        
        /// <summary>
        /// The Load handler is wired before base.OnInit runs, so it is in place when the page
        /// raises Load.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent() {
            this.Load += new EventHandler(Page_Load);
        }
        
        /// <summary>
        /// Runs on every request, including postbacks and callbacks. Each guard returns early, so
        /// nothing below it runs for an expired session, an unlicensed module or a user without the
        /// access function.
        /// </summary>
        private void Page_Load(object sender, EventArgs e) {
            if (TimeTrackLogic == null) {
                BasePage.RedirectToLoginN("SessionExpired", Request.Url.LocalPath);
                return;
            }
            // Resources are loaded before the licence and access checks because the alert texts
            // shown by those checks come from Resx.
            loadLanguageResources();
            // Cloud installations skip the licence check. Only on-premises installations need the
            // package-hours module in the licence.
            if (!TimeTrackLogic.IsCloud() && !TimeTrackLogic.fLicence.ModulePackageHours) {
                ShowAlertBox(Resx.ModuleNotPurchased, "Warning", HomeUrl);
                return;
            }
            if (!UserFunctions.Contains("6ed1555a-481d-41e7-aee1-a5eea3c4b336")) {
                ShowAlertBox(Resx.YouAreNotAllowedToAccessThisPage, "Warning", HomeUrl);
                return;
            }
            // First render only. The lists must be bound before loadData, because selectDays
            // indexes listBox.Items 0 to 7 and needs those items to exist.
            if (!IsCallback && !IsPostBack) {
                buildListBox();
                loadData();
                string[] descriptions = new string[AuditLanguages.Length];
                for (int index = 0; index < AuditLanguages.Length; index++) {
                    // Each description is the localized "ViewPage" pattern filled with the
                    // localized page name for that language, one per entry of AuditLanguages.
                    descriptions[index] = string.Format(LogicShared.Rm_GetString("ViewPage", AuditLanguages[index]), LogicShared.Rm_GetString("PackageHours", AuditLanguages[index]));
                }
                TimeTrackLogic.Logic.Core.addSystemAudit("4a6e396f-1d89-4f5d-b315-097aa408b859", descriptions[0], descriptions[1], descriptions[2], descriptions[3], loggedIdUser, "Portal");
                // Clears a session table shared under the key "dt", so later requests from this
                // page do not see data left by another page.
                Session["dt"] = null;
                // Runs after loadData because the enabled state depends on the checkbox values
                // loadData has just set.
                updateFields();
            }
            // Rebinds the reasons grid on every request so that grid paging, selection and
            // callbacks work on the current table. When no table has been loaded yet, the grid is
            // left unbound.
            if (dtHoursPackageReasonsConfigurations != null) {
                ASPxGridViewReasons.DataSource = dtHoursPackageReasonsConfigurations;
                ASPxGridViewReasons.KeyFieldName = "id";
                ASPxGridViewReasons.DataBind();
            }
        }
        
        /// <summary>
        /// Fills the rounding-block combo and the three day pickers. The combo rows are 15, 30 and
        /// 60 in that order, and loadData maps HourPackageRoundValuesBlock onto SelectedIndex 0, 1
        /// and 2, so the two must change together.
        /// </summary>
        private void buildListBox() {
            dtRoundMinutes = new DataTable();
            dtRoundMinutes.Columns.Add("id", typeof(string));
            dtRoundMinutes.Columns.Add("name", typeof(string));
            dtRoundMinutes.Rows.Add("15", "15");
            dtRoundMinutes.Rows.Add("30", "30");
            dtRoundMinutes.Rows.Add("60", "60");
            ASPxComboBoxRoundMinutes.ValueField = "id";
            ASPxComboBoxRoundMinutes.TextField = "name";
            ASPxComboBoxRoundMinutes.DataSource = dtRoundMinutes;
            ASPxComboBoxRoundMinutes.DataBind();
            
            // The list boxes live inside the drop-down templates and are found by ID, so these IDs
            // must match the markup. A missing list box arrives as null, and bindDaysListBox
            // ignores it.
            bindDaysListBox((ASPxListBox)ASPxDropDownEdit1.FindControl("listBox"));
            bindDaysListBox((ASPxListBox)ASPxDropDownEditDaysToUsePackageHoursNegative.FindControl("listBoxDaysToUsePackageHoursNegative"));
            bindDaysListBox((ASPxListBox)ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours.FindControl("listBoxHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours"));
            
            // Default display text lists all eight entries, matching the SelectAll done in
            // bindDaysListBox. The trailing ";" matches the format that selectDays produces.
            string allDays = Resx.Sunday + ";" + Resx.Monday + ";" + Resx.Tuesday + ";" + Resx.Wednesday + ";" + Resx.Thursday + ";" + Resx.Friday + ";" + Resx.Saturday + ";" + Resx.Holiday + ";";
            ASPxDropDownEdit1.Text = allDays;
            ASPxDropDownEditDaysToUsePackageHoursNegative.Text = allDays;
            ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours.Text = allDays;
        }
        
        /// <summary>
        /// Binds the eight day entries: ids 1 to 7 are Sunday to Saturday and 8 is Holiday. A list
        /// box that already has 7 or more items is left untouched, so calling this again on a
        /// postback keeps the user's current selection.
        /// </summary>
        private static void bindDaysListBox(ASPxListBox listBox) {
            if (listBox == null || listBox.Items.Count >= 7) {
                return;
            }
            // Clears any partial list first, so a list box with fewer than 7 items ends up with
            // exactly eight items and never with duplicates.
            listBox.Items.Clear();
            DataTable days = new DataTable();
            days.Columns.Add("id", typeof(string));
            days.Columns.Add("name", typeof(string));
            days.Rows.Add(1, Resx.Sunday);
            days.Rows.Add(2, Resx.Monday);
            days.Rows.Add(3, Resx.Tuesday);
            days.Rows.Add(4, Resx.Wednesday);
            days.Rows.Add(5, Resx.Thursday);
            days.Rows.Add(6, Resx.Friday);
            days.Rows.Add(7, Resx.Saturday);
            days.Rows.Add(8, Resx.Holiday);
            listBox.DataSource = days;
            listBox.ValueField = "id";
            listBox.TextField = "name";
            listBox.DataBind();
            // A newly bound picker starts with every day selected.
            listBox.SelectAll();
        }
        
        /// <summary>
        /// Selects the picker items whose id occurs in the stored day string and appends each
        /// selected item's text to the drop-down text. Example: "1;3;8;" selects Sunday, Tuesday
        /// and Holiday and appends "Sunday;Tuesday;Holiday;". Because the text is appended, callers
        /// clear it first.
        /// </summary>
        private static void selectDays(ASPxDropDownEdit dropDownEdit, ASPxListBox listBox, string days) {
            if (listBox == null) {
                return;
            }
            // Expects the eight items bound by bindDaysListBox, so item index + 1 is the day id.
            // The test is a substring match, which is enough because every id is a single digit.
            // The stored value "0" (no days) matches none of 1 to 8, so every item ends up
            // unselected.
            for (int index = 0; index < 8; index++) {
                if (days.Contains((index + 1).ToString())) {
                    listBox.Items[index].Selected = true;
                    dropDownEdit.Text = dropDownEdit.Text + listBox.Items[index].Text + ";";
                } else {
                    listBox.Items[index].Selected = false;
                }
            }
        }
        
        /// <summary>
        /// Copies the saved parameters into the controls. Text controls get ToString of the stored
        /// number, which is also the form auditSpinEdit later compares against.
        /// </summary>
        private void loadData() {
            LoadGrid();
            // The reasons picker is rebuilt from scratch. It is bound to a copy, so the binding
            // never holds onto the shared AllAuxTab.Reasons table.
            ASPxListBox listBoxReasons = (ASPxListBox)ASPxDropDownEditReasons.FindControl("listBoxReasons");
            listBoxReasons.Items.Clear();
            listBoxReasons.DataSource = TimeTrackLogic.Logic.Parameters.AllAuxTab.Reasons.Copy();
            listBoxReasons.ValueField = "idReasons";
            listBoxReasons.TextField = "name";
            listBoxReasons.DataBind();
            
            var parameters = TimeTrackLogic.Logic.Parameters;
            ASPxCheckBoxUsePackageHours.Checked = parameters.UseHourPackage;
            
            // Cleared because selectDays appends to the existing text. Without this, the all-days
            // text set by buildListBox would stay in front of the stored days.
            ASPxDropDownEdit1.Text = "";
            selectDays(ASPxDropDownEdit1, (ASPxListBox)ASPxDropDownEdit1.FindControl("listBox"), parameters.HourPackageDayToUse);
            
            ASPxDropDownEditDaysToUsePackageHoursNegative.Text = "";
            selectDays(ASPxDropDownEditDaysToUsePackageHoursNegative, (ASPxListBox)ASPxDropDownEditDaysToUsePackageHoursNegative.FindControl("listBoxDaysToUsePackageHoursNegative"), parameters.HourPackageDayToUseNegative);
            
            ASPxCheckBoxAutomaticallyUsePackageHoursAbsences.Checked = parameters.HourPackageUseAutomaticallyAbsences;
            ASPxCheckBoxAutomaticallyUsePackageHoursDelays.Checked = parameters.HourPackageUseAutomaticallyDelays;
            ASPxCheckBoxSundayDiferent.Checked = parameters.HourPackageDifferentValueSunday;
            ASPxCheckBoxSundayFullDay.Checked = parameters.HourPackageFullDaySunday;
            ASPxCheckBoxSundayHalfDay.Checked = parameters.HourPackageHalfDaySunday;
            ASPxCheckBoxSundayFixedValue.Checked = parameters.HourPackageFixedValueSunday;
            ASPxCheckBoxUseRoundValues.Checked = parameters.HourPackageRoundValues;
            ASPxCheckBoxRoundLower.Checked = parameters.HourPackageRoundLower;
            ASPxCheckBoxAutomaticallyApproved.Checked = parameters.HoursPackageAutomaticallyApproved;
            ASPxCheckBoxRoundHigher.Checked = parameters.HourPackageRoundHigher;
            ASPxCheckBoxPermitDiscountFullDayOfAbsence.Checked = parameters.HourPackagePermitDiscountFullDayOfAbsence;
            ASPxCheckBoxShowExtraHours.Checked = parameters.HourPackageShowExtraHours;
            ASPxSpinEditSundayFixedValue.Text = parameters.HourPackageFixedValueSundayMinutes.ToString();
            ASPxSpinEditHourPackageMinDayMinutes.Text = parameters.HourPackageMinDayMinutes.ToString();
            ASPxSpinEditHourPackageMaxDayMinutes.Text = parameters.HourPackageMaxDayMinutes.ToString();
            ASPxSpinEditHourPackageMaxMonthMinutes.Text = parameters.HourPackageMaxMonthMinutes.ToString();
            ASPxSpinEditHourPackageMaxMonthPass.Text = parameters.HourPackageMaxMonthPass.ToString();
            ASPxSpinEditHourPackageMaxQuarterPass.Text = parameters.HourPackageMaxQuarterPass.ToString();
            ASPxCheckBoxHourPackageNotCountNightWork.Checked = parameters.HourPackageNotCountNightWork;
            ASPxSpinEditHourPackageFirstToExtraHours.Text = parameters.HourPackageFirstToExtraHours.ToString();
            ASPxSpinEditHourPackageFirstToPackageHours.Text = parameters.HourPackageFirstToPackageHours.ToString();
            ASPxSpinEditHoursPackagePercent.Text = parameters.HoursPackagePercent.ToString();
            // Only 15, 30 and 60 have a combo entry. Any other stored block leaves the combo
            // selection unchanged.
            switch (parameters.HourPackageRoundValuesBlock) {
                case 15:
                    ASPxComboBoxRoundMinutes.SelectedIndex = 0;
                    break;
                case 30:
                    ASPxComboBoxRoundMinutes.SelectedIndex = 1;
                    break;
                case 60:
                    ASPxComboBoxRoundMinutes.SelectedIndex = 2;
                    break;
            }
            ASPxCheckBoxNegativeValues.Checked = parameters.HoursPackageNegativeValues;
            ASPxCheckBoxHolidayFullDay.Checked = parameters.HourPackageFullDayHoliday;
            ASPxCheckBoxHourPackagePermitDiscountEffectiveWorkLessThanExpectedWork.Checked = parameters.HourPackagePermitDiscountEffectiveWorkLessThanExpectedWork;
            ASPxSpinEditHourPackageNumberOfMinutesToAccumulateForEachExtraHours.Text = parameters.HourPackageNumberOfMinutesToAccumulateForEachExtraHours.ToString();
            
            // Cleared for the same reason as the other day pickers: selectDays appends.
            ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours.Text = "";
            selectDays(ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours, (ASPxListBox)ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours.FindControl("listBoxHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours"), parameters.HourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours);
            
            ASPxCheckBoxHourPackageOnlyUnroundedTimeOfExtraHoursCounts.Checked = parameters.HourPackageOnlyUnroundedTimeOfExtraHoursCounts;
            ASPxSpinEditHourPackageMaxDayMinutesNegative.Text = parameters.HourPackageMaxDayMinutesNegative.ToString();
            ASPxSpinEditHourPackageMaxMonthMinutesNegative.Text = parameters.HourPackageMaxMonthMinutesNegative.ToString();
            ASPxSpinEditHourPackageFirstHourPercentage.Text = parameters.HourPackageFirstHourPercentage.ToString();
            ASPxSpinEditHourPackageSecondHourPercentage.Text = parameters.HourPackageSecondHourPercentage.ToString();
            ASPxSpinEditHourPackageThirdHourPercentage.Text = parameters.HourPackageThirdHourPercentage.ToString();
            ASPxSpinEditHourPackageSaturdayPercentage.Text = parameters.HourPackageSaturdayPercentage.ToString();
            ASPxSpinEditHourPackageSundayPercentage.Text = parameters.HourPackageSundayPercentage.ToString();
            ASPxSpinEditHourPackageHolidayPercentage.Text = parameters.HourPackageHolidayPercentage.ToString();
            ASPxCheckBoxHourPackageNeedEmployeeJustification.Checked = parameters.HourPackageNeedEmployeeJustification;
            ASPxSpinEditHourPackageHolidayFixedValue.Text = parameters.HourPackageHolidayFixedValue.ToString();
            ASPxSpinEditHourPackageHolidayMinTimeToUseFixedValue.Text = parameters.HourPackageHolidayMinTimeToUseFixedValue.ToString();
        }
        
        /// <summary>
        /// Sets the language from the user's choice first, then every caption and tooltip. It runs
        /// on every request, so texts follow the current language even on postbacks.
        /// </summary>
        private void loadLanguageResources() {
            setLanguageFromSelect();
            Label28.Text = Resx.PackageHours;
            ASPxCheckBoxUsePackageHours.Text = Resx.UsePackageHours;
            ASPxCheckBoxUsePackageHours.ToolTip = Resx.UsePackageHoursInfo;
            ASPxCheckBoxAutomaticallyApproved.Text = Resx.ApprovePackageHoursAutomatically;
            ASPxCheckBoxAutomaticallyApproved.ToolTip = Resx.ApprovePackageHoursAutomaticallyInfo;
            ASPxCheckBoxNegativeValues.Text = Resx.AllowNegativeTotalValues;
            ASPxCheckBoxNegativeValues.ToolTip = Resx.AllowNegativeTotalValuesInfo;
            ASPxLabelDaysToUsePackageHours.Text = Resx.DaysUsingPackageHoursPositive + ":";
            ASPxDropDownEdit1.ToolTip = Resx.DaysUsingPackageHoursPositiveInfo;
            ASPxLabelDaysToUsePackageHoursNegative.Text = Resx.DaysUsingPackageHoursNegative + ":";
            ASPxDropDownEditDaysToUsePackageHoursNegative.ToolTip = Resx.DaysUsingPackageHoursNegativeInfo;
            ASPxCheckBoxHourPackagePermitDiscountEffectiveWorkLessThanExpectedWork.Text = Resx.DiscountPackageHoursIfEffectiveWorkLessExpected;
            ASPxCheckBoxHourPackagePermitDiscountEffectiveWorkLessThanExpectedWork.ToolTip = Resx.DiscountPackageHoursIfEffectiveWorkLessExpectedInfo;
            ASPxCheckBoxAutomaticallyUsePackageHoursAbsences.Text = Resx.AutomaticallyDeductPackageHoursInFaults;
            ASPxCheckBoxAutomaticallyUsePackageHoursAbsences.ToolTip = Resx.AutomaticallyDeductPackageHoursInFaultsInfo;
            ASPxCheckBoxAutomaticallyUsePackageHoursDelays.Text = Resx.AutomaticallyDeductPackageHoursInDelays;
            ASPxCheckBoxAutomaticallyUsePackageHoursDelays.ToolTip = Resx.AutomaticallyDeductPackageHoursInDelaysInfo;
            ASPxCheckBoxPermitDiscountFullDayOfAbsence.Text = Resx.AllowDiscountIfTheEmployeeLacksAFullDay;
            ASPxCheckBoxPermitDiscountFullDayOfAbsence.ToolTip = Resx.AllowDiscountIfTheEmployeeLacksAFullDayInfo;
            ASPxCheckBoxShowExtraHours.Text = Resx.ShowValueInExtraHours;
            ASPxCheckBoxShowExtraHours.ToolTip = Resx.ShowValueInExtraHoursInfo;
            ASPxCheckBoxHolidayFullDay.Text = Resx.WorkOnHolidaysFullDayWorkAccountForPackageHours;
            ASPxCheckBoxHolidayFullDay.ToolTip = Resx.WorkOnHolidaysFullDayWorkAccountForPackageHoursInfo;
            ASPxCheckBoxSundayDiferent.Text = Resx.PackageHoursWithDifferentValuesOnSunday;
            ASPxCheckBoxSundayDiferent.ToolTip = Resx.PackageHoursWithDifferentValuesOnSundayInfo;
            ASPxCheckBoxSundayFullDay.Text = Resx.SundayWorkAccountFullWorkdayForPackageHours;
            ASPxCheckBoxSundayFullDay.ToolTip = Resx.SundayWorkAccountFullWorkdayForPackageHoursInfo;
            ASPxCheckBoxSundayHalfDay.Text = Resx.WorkOnSundaysHasHalfAWorkdayForPackageHours;
            ASPxCheckBoxSundayHalfDay.ToolTip = Resx.WorkOnSundaysHasHalfAWorkdayForPackageHoursInfo;
            ASPxCheckBoxSundayFixedValue.Text = Resx.SundayWorkAccountFixedAmountForPackageHours;
            ASPxCheckBoxSundayFixedValue.ToolTip = Resx.SundayWorkAccountFixedAmountForPackageHoursInfo;
            ASPxLabelSundayFixedValue.Text = Resx.FixedAmountToUseOnSundayMinutes + ":";
            ASPxLabelHourPackageMinDayMinutes.Text = Resx.TimeMinToCountPerDayMinutes + ":";
            ASPxSpinEditHourPackageMinDayMinutes.ToolTip = Resx.TimeMinToCountPerDayMinutesInfo;
            ASPxLabelHourPackageMaxDayMinutes.Text = Resx.MaximumTimeToCountPerDayMinutes + ":";
            ASPxSpinEditHourPackageMaxDayMinutes.ToolTip = Resx.MaximumTimeToCountPerDayMinutesInfo;
            ASPxLabelHourPackageMaxMonthMinutes.Text = Resx.MaximumAmountPerMonthMinutes + ":";
            ASPxSpinEditHourPackageMaxMonthMinutes.ToolTip = Resx.MaximumAmountPerMonthMinutesInfo;
            ASPxLabelHourPackageMaxMonthPass.Text = Resx.MinutesThatGoToNextMonth + ":";
            ASPxSpinEditHourPackageMaxMonthPass.ToolTip = Resx.MinutesThatGoToNextMonthInfo;
            ASPxLabelHourPackageMaxQuarterPass.Text = Resx.HourPackageMaxQuarterPass + ":";
            ASPxSpinEditHourPackageMaxQuarterPass.ToolTip = Resx.HourPackageMaxQuarterPassInfo;
            ASPxCheckBoxUseRoundValues.Text = Resx.UseRoundedFigures;
            ASPxCheckBoxUseRoundValues.ToolTip = Resx.UseRoundedFiguresInfo;
            ASPxLabelRoundMinutes.Text = Resx.RoundingBlocksMinutes + ":";
            ASPxComboBoxRoundMinutes.ToolTip = Resx.RoundingBlocksMinutesInfo;
            ASPxCheckBoxRoundLower.Text = Resx.RoundDown;
            ASPxCheckBoxRoundLower.ToolTip = Resx.RoundDownInfo;
            ASPxCheckBoxRoundHigher.Text = Resx.RoundUp;
            ASPxCheckBoxRoundHigher.ToolTip = Resx.RoundUpInfo;
            ASPxLabelHourPackageFirstToExtraHours.Text = Resx.HourPackageFirstToExtraHours + ":";
            ASPxSpinEditHourPackageFirstToExtraHours.ToolTip = Resx.HourPackageFirstToExtraHoursInfo;
            ASPxLabelHourPackageFirstToPackageHours.Text = Resx.HourPackageFirstToPackageHours + ":";
            ASPxSpinEditHourPackageFirstToPackageHours.ToolTip = Resx.HourPackageFirstToPackageHoursInfo;
            ASPxLabelHoursPackagePercent.Text = Resx.HoursPackagePercent + ":";
            ASPxSpinEditHoursPackagePercent.ToolTip = Resx.HoursPackagePercentInfo;
            ASPxCheckBoxHourPackageNotCountNightWork.Text = Resx.HourPackageNotCountNightWork;
            ASPxCheckBoxHourPackageNotCountNightWork.ToolTip = Resx.HourPackageNotCountNightWorkInfo;
            ASPxLabelHourPackageNumberOfMinutesToAccumulateForEachExtraHours.Text = Resx.NumberOfMinutesToAccumulateForEachOvertime;
            ASPxSpinEditHourPackageNumberOfMinutesToAccumulateForEachExtraHours.ToolTip = Resx.NumberOfMinutesToAccumulateForEachOvertimeInfo;
            ASPxLabelHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours.Text = Resx.DaysWhereTheParameterNumberOfMinutesToAccumulateForEachOvertimeIsUsed + ":";
            ASPxCheckBoxHourPackageOnlyUnroundedTimeOfExtraHoursCounts.Text = Resx.OnlyTheUnroundedTimeOfOvertimeCountsForTheHourlyPool;
            ASPxCheckBoxHourPackageOnlyUnroundedTimeOfExtraHoursCounts.ToolTip = Resx.OnlyTheUnroundedTimeOfOvertimeCountsForTheHourlyPoolInfo;
            ASPxLabelHourPackageMaxDayMinutesNegative.Text = Resx.MaximumTimeToCountPerDayMinutesNegative + ":";
            ASPxLabelHourPackageMaxMonthMinutesNegative.Text = Resx.MaximumAmountPerMonthMinutesNegative + ":";
            ASPxLabelHourPackageFirstHourPercentage.Text = Resx.PercentageOfFirstHour + " (%):";
            ASPxLabelHourPackageSecondHourPercentage.Text = Resx.PercentageOfSecondHour + " (%):";
            ASPxLabelHourPackageThirdHourPercentage.Text = Resx.PercentageOfThirdHour + " (%):";
            ASPxLabelHourPackageSaturdayPercentage.Text = Resx.PercentageOfHoursWorkedOnSaturdays + " (%):";
            ASPxLabelHourPackageSundayPercentage.Text = Resx.PercentageOfHoursWorkedOnSundays + " (%):";
            ASPxLabelHourPackageHolidayPercentage.Text = Resx.PercentageOfHoursWorkedOnHolidays + " (%):";
            ASPxCheckBoxHourPackageNeedEmployeeJustification.Text = Resx.JustificationByTheEmployeeBeforeGoingToApproval;
            ASPxLabelHourPackageHolidayFixedValue.Text = Resx.hourPackageHolidayFixedValue;
            ASPxSpinEditHourPackageHolidayFixedValue.ToolTip = Resx.hourPackageHolidayFixedValueInfo;
            ASPxLabelHourPackageHolidayMinTimeToUseFixedValue.Text = Resx.hourPackageHolidayMinTimeToUseFixedValue;
            ASPxSpinEditHourPackageHolidayMinTimeToUseFixedValue.ToolTip = Resx.hourPackageHolidayMinTimeToUseFixedValueInfo;
        }
        
        /// <summary>
        /// Builds the stored day string from the picker: each selected id followed by ";". Example:
        /// Monday and Friday give "2;6;". With nothing selected, or no list box, it returns "0",
        /// which selectDays reads back as no days.
        /// </summary>
        private static string getSelectedDays(ASPxListBox listBox) {
            string days = string.Empty;
            if (listBox != null) {
                foreach (ListEditItem item in listBox.SelectedItems) {
                    days = days + item.Value.ToString() + ";";
                }
            }
            if (string.IsNullOrEmpty(days)) {
                days = "0";
            }
            return days;
        }
        
        /// <summary>
        /// Returns true and appends the field name when the spin edit is empty. The border class is
        /// cleared first, so a field filled in since the last attempt loses its highlight.
        /// </summary>
        private static bool isRequiredFieldMissing(ASPxSpinEdit spinEdit, string fieldName, ref string missingFields) {
            spinEdit.CssClass = "";
            if (string.IsNullOrEmpty(spinEdit.Text)) {
                missingFields = missingFields + "</br> - " + fieldName;
                spinEdit.CssClass = "fieldBorderStyle";
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Appends one "ChangedField" line per language to changes, which is indexed in the same
        /// order as AuditLanguages. Both the field name and the message pattern are looked up per
        /// language.
        /// </summary>
        private static void appendChange(string[] changes, string resourceKey, string oldValue, string newValue) {
            for (int index = 0; index < AuditLanguages.Length; index++) {
                changes[index] = changes[index] + string.Format(LogicShared.Rm_GetString("ChangedField", AuditLanguages[index]), LogicShared.Rm_GetString(resourceKey, AuditLanguages[index]), oldValue, newValue);
            }
        }
        
        /// <summary>
        /// Records a change only when the checkbox differs from the saved value. Values are logged
        /// as True/False.
        /// </summary>
        private static void auditCheckBox(string[] changes, string resourceKey, bool oldValue, ASPxCheckBox checkBox) {
            if (checkBox.Checked != oldValue) {
                appendChange(changes, resourceKey, oldValue.ToString(), checkBox.Checked.ToString());
            }
        }
        
        /// <summary>
        /// The comparison is on text, so "060" against a stored 60 counts as a change, while an
        /// unchanged number produces no line.
        /// </summary>
        private static void auditSpinEdit(string[] changes, string resourceKey, int oldValue, ASPxSpinEdit spinEdit) {
            if (oldValue.ToString() != spinEdit.Text) {
                appendChange(changes, resourceKey, oldValue.ToString(), spinEdit.Text);
            }
        }
        
        /// <summary>
        /// An empty spin edit gives defaultValue. Any other text is parsed as an Int32.
        /// </summary>
        private static int spinValue(ASPxSpinEdit spinEdit, int defaultValue) {
            return string.IsNullOrEmpty(spinEdit.Text) ? defaultValue : Convert.ToInt32(spinEdit.Text);
        }
        
        /// <summary>
        /// Validates, writes the audit entry, then saves a copy of the parameters with every
        /// control value applied, and finally reloads the parameters. Any exception is only logged.
        /// </summary>
        protected void ButtonSave_Click(object sender, EventArgs e) {
            try {
                // The day strings are read before validation. They never fail, because an empty
                // selection yields "0".
                string daysToUse = getSelectedDays((ASPxListBox)ASPxDropDownEdit1.FindControl("listBox"));
                string daysToUseNegative = getSelectedDays((ASPxListBox)ASPxDropDownEditDaysToUsePackageHoursNegative.FindControl("listBoxDaysToUsePackageHoursNegative"));
                string daysToAccumulate = getSelectedDays((ASPxListBox)ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours.FindControl("listBoxHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours"));
                
                string missingFields = "";
                bool missing = false;
                // |= is used instead of || so that every field is checked, and all empty fields
                // are highlighted and listed in one message rather than stopping at the first.
                missing |= isRequiredFieldMissing(ASPxSpinEditHourPackageMaxDayMinutes, Resx.MaximumTimeToCountPerDayMinutes, ref missingFields);
                missing |= isRequiredFieldMissing(ASPxSpinEditHourPackageMaxMonthMinutes, Resx.MaximumAmountPerMonthMinutes, ref missingFields);
                missing |= isRequiredFieldMissing(ASPxSpinEditHourPackageMaxMonthPass, Resx.MinutesThatGoToNextMonth, ref missingFields);
                missing |= isRequiredFieldMissing(ASPxSpinEditSundayFixedValue, Resx.FixedAmountToUseOnSundayMinutes, ref missingFields);
                missing |= isRequiredFieldMissing(ASPxSpinEditHourPackageMinDayMinutes, Resx.TimeMinToCountPerDayMinutes, ref missingFields);
                missing |= isRequiredFieldMissing(ASPxSpinEditHourPackageFirstToExtraHours, Resx.HourPackageFirstToExtraHours, ref missingFields);
                missing |= isRequiredFieldMissing(ASPxSpinEditHourPackageFirstToPackageHours, Resx.HourPackageFirstToPackageHours, ref missingFields);
                missing |= isRequiredFieldMissing(ASPxSpinEditHoursPackagePercent, Resx.HoursPackagePercent, ref missingFields);
                missing |= isRequiredFieldMissing(ASPxSpinEditHourPackageMaxQuarterPass, Resx.HourPackageMaxQuarterPass, ref missingFields);
                if (missing) {
                    // missingFields already starts each entry with a line break and " - ", so the
                    // names stack under the "RequiredFields" heading inside the alert box.
                    string script = "AlertWarning(\"<div class='alertFields' >" + Resx.RequiredFields + ":" + missingFields + "</div>\");";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "AlertWarning", script, true);
                    return;
                }
                
                // The values before this save. They are used both as the audit's "old" side and as
                // the source of the copy that gets saved.
                var current = TimeTrackLogic.Logic.Parameters;
                // One accumulating text per entry of AuditLanguages.
                string[] changes = new string[] { "", "", "", "" };
                auditCheckBox(changes, "UsePackageHours", current.UseHourPackage, ASPxCheckBoxUsePackageHours);
                auditSpinEdit(changes, "MaximumTimeToCountPerDayMinutes", current.HourPackageMaxDayMinutes, ASPxSpinEditHourPackageMaxDayMinutes);
                auditSpinEdit(changes, "MaximumAmountPerMonthMinutes", current.HourPackageMaxMonthMinutes, ASPxSpinEditHourPackageMaxMonthMinutes);
                auditSpinEdit(changes, "MinutesThatGoToNextMonth", current.HourPackageMaxMonthPass, ASPxSpinEditHourPackageMaxMonthPass);
                auditSpinEdit(changes, "HourPackageMaxQuarterPass", current.HourPackageMaxQuarterPass, ASPxSpinEditHourPackageMaxQuarterPass);
                auditCheckBox(changes, "AutomaticallyDeductPackageHoursInFaults", current.HourPackageUseAutomaticallyAbsences, ASPxCheckBoxAutomaticallyUsePackageHoursAbsences);
                auditCheckBox(changes, "AutomaticallyDeductPackageHoursInDelays", current.HourPackageUseAutomaticallyDelays, ASPxCheckBoxAutomaticallyUsePackageHoursDelays);
                auditCheckBox(changes, "PackageHoursWithDifferentValuesOnSunday", current.HourPackageDifferentValueSunday, ASPxCheckBoxSundayDiferent);
                auditCheckBox(changes, "SundayWorkAccountFullWorkdayForPackageHours", current.HourPackageFullDaySunday, ASPxCheckBoxSundayFullDay);
                auditCheckBox(changes, "WorkOnSundaysHasHalfAWorkdayForPackageHours", current.HourPackageHalfDaySunday, ASPxCheckBoxSundayHalfDay);
                auditCheckBox(changes, "SundayWorkAccountFixedAmountForPackageHours", current.HourPackageFixedValueSunday, ASPxCheckBoxSundayFixedValue);
                auditSpinEdit(changes, "FixedAmountToUseOnSundayMinutes", current.HourPackageFixedValueSundayMinutes, ASPxSpinEditSundayFixedValue);
                auditSpinEdit(changes, "TimeMinToCountPerDayMinutes", current.HourPackageMinDayMinutes, ASPxSpinEditHourPackageMinDayMinutes);
                auditCheckBox(changes, "UseRoundedFigures", current.HourPackageRoundValues, ASPxCheckBoxUseRoundValues);
                auditCheckBox(changes, "RoundDown", current.HourPackageRoundLower, ASPxCheckBoxRoundLower);
                auditCheckBox(changes, "RoundUp", current.HourPackageRoundHigher, ASPxCheckBoxRoundHigher);
                auditCheckBox(changes, "AllowDiscountIfTheEmployeeLacksAFullDay", current.HourPackagePermitDiscountFullDayOfAbsence, ASPxCheckBoxPermitDiscountFullDayOfAbsence);
                auditCheckBox(changes, "ApprovePackageHoursAutomatically", current.HoursPackageAutomaticallyApproved, ASPxCheckBoxAutomaticallyApproved);
                auditCheckBox(changes, "ShowValueInExtraHours", current.HourPackageShowExtraHours, ASPxCheckBoxShowExtraHours);
                auditCheckBox(changes, "AllowNegativeTotalValues", current.HoursPackageNegativeValues, ASPxCheckBoxNegativeValues);
                auditCheckBox(changes, "WorkOnHolidaysFullDayWorkAccountForPackageHours", current.HourPackageFullDayHoliday, ASPxCheckBoxHolidayFullDay);
                auditCheckBox(changes, "DiscountPackageHoursIfEffectiveWorkLessExpected", current.HourPackagePermitDiscountEffectiveWorkLessThanExpectedWork, ASPxCheckBoxHourPackagePermitDiscountEffectiveWorkLessThanExpectedWork);
                auditCheckBox(changes, "HourPackageNotCountNightWork", current.HourPackageNotCountNightWork, ASPxCheckBoxHourPackageNotCountNightWork);
                auditSpinEdit(changes, "HourPackageFirstToExtraHours", current.HourPackageFirstToExtraHours, ASPxSpinEditHourPackageFirstToExtraHours);
                auditSpinEdit(changes, "HourPackageFirstToPackageHours", current.HourPackageFirstToPackageHours, ASPxSpinEditHourPackageFirstToPackageHours);
                auditSpinEdit(changes, "HoursPackagePercent", current.HoursPackagePercent, ASPxSpinEditHoursPackagePercent);
                
                string[] descriptions = new string[AuditLanguages.Length];
                for (int index = 0; index < AuditLanguages.Length; index++) {
                    // The heading is followed by all change lines for that language. When nothing
                    // changed, the entry still records the heading alone.
                    descriptions[index] = LogicShared.Rm_GetString("ParametersPackageHoursChanged", AuditLanguages[index]) + " " + changes[index];
                }
                // The audit entry is written before SaveParameters, so it is recorded even when
                // the save later reports failure or throws.
                TimeTrackLogic.Logic.Core.addSystemAudit("4a6e396f-1d89-4f5d-b315-097aa408b857", descriptions[0], descriptions[1], descriptions[2], descriptions[3], loggedIdUser, "Portal");
                
                // Starts from a copy of the current parameters, so any field this page does not
                // set keeps its stored value.
                time.track.logic.Parameters parameters = current.ShallowCopy();
                parameters.UseHourPackage = ASPxCheckBoxUsePackageHours.Checked;
                // When the field is empty, 60 minutes is used.
                parameters.HourPackageMaxDayMinutes = spinValue(ASPxSpinEditHourPackageMaxDayMinutes, 60);
                parameters.HourPackageMaxMonthMinutes = spinValue(ASPxSpinEditHourPackageMaxMonthMinutes, 120);
                parameters.HourPackageMaxMonthPass = spinValue(ASPxSpinEditHourPackageMaxMonthPass, 420);
                parameters.HourPackageUseAutomaticallyAbsences = ASPxCheckBoxAutomaticallyUsePackageHoursAbsences.Checked;
                parameters.HourPackageUseAutomaticallyDelays = ASPxCheckBoxAutomaticallyUsePackageHoursDelays.Checked;
                parameters.HourPackageDifferentValueSunday = ASPxCheckBoxSundayDiferent.Checked;
                parameters.HourPackageFullDaySunday = ASPxCheckBoxSundayFullDay.Checked;
                parameters.HourPackageHalfDaySunday = ASPxCheckBoxSundayHalfDay.Checked;
                parameters.HourPackageFixedValueSunday = ASPxCheckBoxSundayFixedValue.Checked;
                parameters.HourPackageFixedValueSundayMinutes = spinValue(ASPxSpinEditSundayFixedValue, 0);
                parameters.HourPackageMinDayMinutes = spinValue(ASPxSpinEditHourPackageMinDayMinutes, 0);
                parameters.HourPackageRoundValues = ASPxCheckBoxUseRoundValues.Checked;
                // The combo text is the block size itself (15, 30 or 60), because id and name are
                // equal in dtRoundMinutes. With nothing chosen (a stored block the combo lacks),
                // the stored block is kept.
                parameters.HourPackageRoundValuesBlock = ASPxComboBoxRoundMinutes.SelectedIndex < 0 ? current.HourPackageRoundValuesBlock : Convert.ToInt32(ASPxComboBoxRoundMinutes.Text);
                parameters.HourPackageRoundLower = ASPxCheckBoxRoundLower.Checked;
                parameters.HourPackageRoundHigher = ASPxCheckBoxRoundHigher.Checked;
                parameters.HourPackagePermitDiscountFullDayOfAbsence = ASPxCheckBoxPermitDiscountFullDayOfAbsence.Checked;
                // Day strings are stored in the "2;6;" form, or "0" for no days, which is what
                // loadData and selectDays read back.
                parameters.HourPackageDayToUse = daysToUse;
                parameters.HourPackageDayToUseNegative = daysToUseNegative;
                parameters.HoursPackageAutomaticallyApproved = ASPxCheckBoxAutomaticallyApproved.Checked;
                parameters.HourPackageShowExtraHours = ASPxCheckBoxShowExtraHours.Checked;
                parameters.HoursPackageNegativeValues = ASPxCheckBoxNegativeValues.Checked;
                parameters.HourPackageFullDayHoliday = ASPxCheckBoxHolidayFullDay.Checked;
                parameters.HourPackagePermitDiscountEffectiveWorkLessThanExpectedWork = ASPxCheckBoxHourPackagePermitDiscountEffectiveWorkLessThanExpectedWork.Checked;
                parameters.HourPackageNotCountNightWork = ASPxCheckBoxHourPackageNotCountNightWork.Checked;
                parameters.HourPackageFirstToExtraHours = spinValue(ASPxSpinEditHourPackageFirstToExtraHours, 0);
                parameters.HourPackageFirstToPackageHours = spinValue(ASPxSpinEditHourPackageFirstToPackageHours, 0);
                parameters.HoursPackagePercent = spinValue(ASPxSpinEditHoursPackagePercent, 0);
                parameters.HourPackageMaxQuarterPass = spinValue(ASPxSpinEditHourPackageMaxQuarterPass, 0);
                parameters.HourPackageNumberOfMinutesToAccumulateForEachExtraHours = spinValue(ASPxSpinEditHourPackageNumberOfMinutesToAccumulateForEachExtraHours, 0);
                parameters.HourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours = daysToAccumulate;
                parameters.HourPackageOnlyUnroundedTimeOfExtraHoursCounts = ASPxCheckBoxHourPackageOnlyUnroundedTimeOfExtraHoursCounts.Checked;
                parameters.HourPackageMaxDayMinutesNegative = spinValue(ASPxSpinEditHourPackageMaxDayMinutesNegative, 0);
                parameters.HourPackageMaxMonthMinutesNegative = spinValue(ASPxSpinEditHourPackageMaxMonthMinutesNegative, 0);
                parameters.HourPackageFirstHourPercentage = spinValue(ASPxSpinEditHourPackageFirstHourPercentage, 0);
                parameters.HourPackageSecondHourPercentage = spinValue(ASPxSpinEditHourPackageSecondHourPercentage, 0);
                parameters.HourPackageThirdHourPercentage = spinValue(ASPxSpinEditHourPackageThirdHourPercentage, 0);
                parameters.HourPackageSaturdayPercentage = spinValue(ASPxSpinEditHourPackageSaturdayPercentage, 0);
                parameters.HourPackageSundayPercentage = spinValue(ASPxSpinEditHourPackageSundayPercentage, 0);
                parameters.HourPackageHolidayPercentage = spinValue(ASPxSpinEditHourPackageHolidayPercentage, 0);
                parameters.HourPackageNeedEmployeeJustification = ASPxCheckBoxHourPackageNeedEmployeeJustification.Checked;
                parameters.HourPackageHolidayFixedValue = spinValue(ASPxSpinEditHourPackageHolidayFixedValue, 0);
                parameters.HourPackageHolidayMinTimeToUseFixedValue = spinValue(ASPxSpinEditHourPackageHolidayMinTimeToUseFixedValue, 0);
                
                // A result of zero or more means success. After saving, the parameters are
                // reloaded so later reads in this session see the new values, not the ones held
                // before.
                if (current.SaveParameters(current, parameters) >= 0) {
                    TimeTrackLogic.Logic.LoadParameters(TimeTrackLogic.PicturesPath);
                    ShowAlertBox(Resx.DataSavedSuccessfully, "Success", "");
                } else {
                    ShowAlertBox(Resx.DataNotSavedSuccessfully, "Error", "");
                }
            } catch (Exception ex) {
                // Errors end the save without an alert. Only the log shows them.
                UtilsShared.Log.Error("", ex);
            }
        }
        
        /// <summary>
        /// Applies the dependency rules for enabling controls. Everything in the list follows the
        /// "use package hours" checkbox. The Sunday options also need "different on Sunday", and
        /// the Sunday fixed minutes need the fixed-value option as well. The rounding controls need
        /// "use rounded values".
        /// </summary>
        private void updateFields() {
            try {
                bool usePackageHours = ASPxCheckBoxUsePackageHours.Checked;
                WebControl[] packageHoursControls = new WebControl[] {
                    ASPxCheckBoxAutomaticallyUsePackageHoursDelays,
                    ASPxCheckBoxAutomaticallyUsePackageHoursAbsences,
                    ASPxCheckBoxShowExtraHours,
                    ASPxCheckBoxPermitDiscountFullDayOfAbsence,
                    ASPxDropDownEdit1,
                    ASPxCheckBoxSundayDiferent,
                    ASPxCheckBoxHourPackagePermitDiscountEffectiveWorkLessThanExpectedWork,
                    ASPxCheckBoxUseRoundValues,
                    ASPxCheckBoxAutomaticallyApproved,
                    ASPxCheckBoxNegativeValues,
                    ASPxSpinEditHourPackageMinDayMinutes,
                    ASPxSpinEditHourPackageMaxDayMinutes,
                    ASPxSpinEditHourPackageMaxMonthMinutes,
                    ASPxSpinEditHourPackageMaxMonthPass,
                    ASPxSpinEditHourPackageMaxQuarterPass,
                    ASPxCheckBoxHolidayFullDay,
                    ASPxCheckBoxHourPackageNotCountNightWork,
                    ASPxSpinEditHourPackageFirstToExtraHours,
                    ASPxSpinEditHourPackageFirstToPackageHours,
                    ASPxSpinEditHoursPackagePercent,
                    ASPxSpinEditHourPackageNumberOfMinutesToAccumulateForEachExtraHours,
                    ASPxCheckBoxHourPackageOnlyUnroundedTimeOfExtraHoursCounts,
                    ASPxSpinEditHourPackageMaxDayMinutesNegative,
                    ASPxSpinEditHourPackageMaxMonthMinutesNegative,
                    ASPxSpinEditHourPackageFirstHourPercentage,
                    ASPxSpinEditHourPackageSecondHourPercentage,
                    ASPxSpinEditHourPackageThirdHourPercentage,
                    ASPxSpinEditHourPackageSaturdayPercentage,
                    ASPxSpinEditHourPackageSundayPercentage,
                    ASPxSpinEditHourPackageHolidayPercentage,
                    ASPxCheckBoxHourPackageNeedEmployeeJustification,
                    ASPxSpinEditHourPackageHolidayFixedValue,
                    ASPxSpinEditHourPackageHolidayMinTimeToUseFixedValue
                };
                // This only changes Enabled. Values stay as they are and are still saved.
                foreach (WebControl control in packageHoursControls) {
                    control.Enabled = usePackageHours;
                }
                
                // The Sunday checkboxes are not in the list above, because they also depend on the
                // Sunday-different checkbox.
                bool sundayDifferent = usePackageHours && ASPxCheckBoxSundayDiferent.Checked;
                ASPxCheckBoxSundayFullDay.Enabled = sundayDifferent;
                ASPxCheckBoxSundayHalfDay.Enabled = sundayDifferent;
                ASPxCheckBoxSundayFixedValue.Enabled = sundayDifferent;
                // Example: package hours on, Sunday different on, and fixed value off leave the
                // three Sunday checkboxes enabled but the minutes field disabled.
                ASPxSpinEditSundayFixedValue.Enabled = sundayDifferent && ASPxCheckBoxSundayFixedValue.Checked;
                
                bool useRoundValues = usePackageHours && ASPxCheckBoxUseRoundValues.Checked;
                ASPxCheckBoxRoundLower.Enabled = useRoundValues;
                ASPxCheckBoxRoundHigher.Enabled = useRoundValues;
                ASPxComboBoxRoundMinutes.Enabled = useRoundValues;
            } catch (Exception ex) {
                UtilsShared.Log.Error("", ex);
            }
        }
        
        /// <summary>
        /// Turning package hours on rebinds the combo and the pickers. A list box that already holds
        /// its eight items keeps its selection, and its picker's text is set back to that selection.
        /// </summary>
        protected void ASPxCheckBoxUsePackageHours_CheckedChanged(object sender, EventArgs e) {
            updateFields();
            if (ASPxCheckBoxUsePackageHours.Checked) {
                buildListBox();
                foreach (ASPxDropDownEdit picker in new ASPxDropDownEdit[] { ASPxDropDownEdit1, ASPxDropDownEditDaysToUsePackageHoursNegative, ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours }) {
                    ASPxListBox listBox = picker.Controls.OfType<ASPxListBox>().FirstOrDefault();
                    picker.Text = "";
                    selectDays(picker, listBox, getSelectedDays(listBox));
                }
            }
        }
        
        protected void ASPxCheckBoxSundayDiferent_CheckedChanged(object sender, EventArgs e) {
            updateFields();
        }
        
        /// <summary>
        /// Full day, half day and fixed value are mutually exclusive: checking one clears the other
        /// two. Unchecking full day or half day does nothing here.
        /// </summary>
        protected void ASPxCheckBoxSundayFullDay_CheckedChanged(object sender, EventArgs e) {
            if (ASPxCheckBoxSundayFullDay.Checked) {
                ASPxCheckBoxSundayHalfDay.Checked = false;
                ASPxCheckBoxSundayFixedValue.Checked = false;
                updateFields();
            }
        }
        
        /// <summary>
        /// Same exclusive rule as full day.
        /// </summary>
        protected void ASPxCheckBoxSundayHalfDay_CheckedChanged(object sender, EventArgs e) {
            if (ASPxCheckBoxSundayHalfDay.Checked) {
                ASPxCheckBoxSundayFullDay.Checked = false;
                ASPxCheckBoxSundayFixedValue.Checked = false;
                updateFields();
            }
        }
        
        /// <summary>
        /// Same exclusive rule. Refreshing enables the fixed-minutes spin edit when the box is
        /// checked and disables it when it is unchecked.
        /// </summary>
        protected void ASPxCheckBoxSundayFixedValue_CheckedChanged(object sender, EventArgs e) {
            if (ASPxCheckBoxSundayFixedValue.Checked) {
                ASPxCheckBoxSundayFullDay.Checked = false;
                ASPxCheckBoxSundayHalfDay.Checked = false;
            }
            updateFields();
        }
        
        protected void ASPxCheckBoxUseRoundValues_CheckedChanged(object sender, EventArgs e) {
            updateFields();
        }
        
        /// <summary>
        /// Round down and round up are mutually exclusive. Checking one clears the other, and
        /// unchecking leaves both off.
        /// </summary>
        protected void ASPxCheckBoxRoundLower_CheckedChanged(object sender, EventArgs e) {
            if (ASPxCheckBoxRoundLower.Checked) {
                ASPxCheckBoxRoundHigher.Checked = false;
                updateFields();
            }
        }
        
        /// <summary>
        /// Mirror of round down.
        /// </summary>
        protected void ASPxCheckBoxRoundHigher_CheckedChanged(object sender, EventArgs e) {
            if (ASPxCheckBoxRoundHigher.Checked) {
                ASPxCheckBoxRoundLower.Checked = false;
                updateFields();
            }
        }
        
        /// <summary>
        /// First-to-extra-hours, first-to-package-hours and percent are exclusive modes. A value
        /// above zero in one zeroes the other two, and zero or a null value (converted to 0)
        /// changes nothing.
        /// </summary>
        protected void ASPxSpinEditHourPackageFirstToExtraHours_ValueChanged(object sender, EventArgs e) {
            if (Convert.ToInt32(ASPxSpinEditHourPackageFirstToExtraHours.Value) > 0) {
                ASPxSpinEditHourPackageFirstToPackageHours.Value = 0;
                ASPxSpinEditHoursPackagePercent.Value = 0;
            }
        }
        
        /// <summary>
        /// Same exclusive rule, driven by the percent field.
        /// </summary>
        protected void ASPxSpinEditHoursPackagePercent_ValueChanged(object sender, EventArgs e) {
            if (Convert.ToInt32(ASPxSpinEditHoursPackagePercent.Value) > 0) {
                ASPxSpinEditHourPackageFirstToExtraHours.Value = 0;
                ASPxSpinEditHourPackageFirstToPackageHours.Value = 0;
            }
        }
        
        /// <summary>
        /// Same exclusive rule, driven by the first-to-package-hours field.
        /// </summary>
        protected void ASPxSpinEditHourPackageFirstToPackageHours_ValueChanged(object sender, EventArgs e) {
            if (Convert.ToInt32(ASPxSpinEditHourPackageFirstToPackageHours.Value) > 0) {
                ASPxSpinEditHourPackageFirstToExtraHours.Value = 0;
                ASPxSpinEditHoursPackagePercent.Value = 0;
            }
        }
        
        /// <summary>
        /// Deletes each selected grid row by its id, one call per row, then reloads the grid.
        /// Nothing is deleted when no row is selected, and a warning is shown instead.
        /// </summary>
        protected void ASPxButtonReasonsDelete_Click(object sender, EventArgs e) {
            List<object> selectedIds = ASPxGridViewReasons.GetSelectedFieldValues("id");
            if (selectedIds.Count == 0) {
                ShowAlertBox(Resx.YouHaveToChooseALineToDelete, "Warning", "");
                return;
            }
            foreach (object id in selectedIds) {
                TimeTrackLogic.Logic.DbMethods.DeleteHoursPackageReasonsConfigurations(id.ToString());
            }
            LoadGrid();
        }
        
        /// <summary>
        /// Has no edit of its own. It only reloads the grid from the database.
        /// </summary>
        protected void ASPxButtonReasonsEdit_Click(object sender, EventArgs e) {
            LoadGrid();
        }
        
        /// <summary>
        /// Upserts one configuration per selected reason, all with the same minutes from
        /// ASPxSpinEditReasonsMinutes. A reason already in the grid table is updated by its row id,
        /// and any other reason is added.
        /// </summary>
        protected void ASPxButtonReasonsCreate_Click(object sender, EventArgs e) {
            ASPxListBox listBoxReasons = (ASPxListBox)ASPxDropDownEditReasons.FindControl("listBoxReasons");
            if (listBoxReasons != null) {
                foreach (ListEditItem item in listBoxReasons.SelectedItems) {
                    string reasonId = Convert.ToString(item.Value);
                    // Single quotes are doubled because the id sits inside a quoted
                    // DataTable.Select filter. The lookup uses the table from the last LoadGrid,
                    // not a fresh read from the database.
                    DataRow[] existing = dtHoursPackageReasonsConfigurations.Select(string.Format("idReasons = '{0}'", reasonId.Replace("'", "''")));
                    if (existing.Length == 0) {
                        TimeTrackLogic.Logic.DbMethods.AddHoursPackageReasonsConfigurations(item.Value.ToString(), Convert.ToInt32(ASPxSpinEditReasonsMinutes.Value));
                    } else {
                        TimeTrackLogic.Logic.DbMethods.UpdateHoursPackageReasonsConfigurations(existing[0]["id"].ToString(), Convert.ToInt32(ASPxSpinEditReasonsMinutes.Value));
                    }
                }
                // The Vacations checkbox upserts the fixed vacations row with the same minutes.
                // Because it sits inside the null check, it is skipped when the reasons list box
                // is not found.
                if (ASPxCheckBoxVacations.Checked) {
                    DataRow[] existingVacations = dtHoursPackageReasonsConfigurations.Select("idReasons = '" + VacationsReasonId + "'");
                    if (existingVacations.Length == 0) {
                        TimeTrackLogic.Logic.DbMethods.AddHoursPackageReasonsConfigurations(VacationsReasonId, Convert.ToInt32(ASPxSpinEditReasonsMinutes.Value));
                    } else {
                        TimeTrackLogic.Logic.DbMethods.UpdateHoursPackageReasonsConfigurations(existingVacations[0]["id"].ToString(), Convert.ToInt32(ASPxSpinEditReasonsMinutes.Value));
                    }
                }
            }
            LoadGrid();
        }
        
        /// <summary>
        /// Reloads the reasons configurations from the database into the page field and rebinds the
        /// grid. The "id" key is what GetSelectedFieldValues and the update calls use.
        /// </summary>
        private void LoadGrid() {
            dtHoursPackageReasonsConfigurations = TimeTrackLogic.Logic.DbMethods.GetAllHoursPackageReasonsConfigurations();
            ASPxGridViewReasons.DataSource = dtHoursPackageReasonsConfigurations;
            ASPxGridViewReasons.KeyFieldName = "id";
            ASPxGridViewReasons.DataBind();
        }
    }
}
