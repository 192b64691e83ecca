/*
 * Holds the application's configuration as one object with a typed property per setting, and moves
 * those settings between that object and rows of a name/value parameters table. LoadParameters
 * fills an instance from a DataTable by matching each row's name to a property through reflection,
 * while SaveParameters compares two instances with GetModifiedProperties and sends one UPDATE per
 * changed property in a single batch. Two static tables steer both directions: IgnoredProperties
 * keeps some properties out of the table entirely, and NameMappings renames properties whose
 * stored name differs. LoadConfigurationParametro reads StartDayOfPeriod and
 * NumberOfDaysToChangePeriod to set the default period in Utils, so those values should be loaded
 * before it runs, and LoadAuxiliarParameters fills the month, year and schedule-operation lookup
 * lists.
 */
using DataLayer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using time.track.logic.Resources.Localization;
using time.track.utils;
using static time.track.logic.Logic;

namespace time.track.logic {
  public class Parameters {
    /// <summary>
    /// The logic object supplies the database layer (DbMethods) used for saving, for the cloud flag
    /// and for the account id in log messages; it is set once in the constructor.
    /// </summary>
    private readonly Logic _logic;
    /// <summary>
    /// Backing field for AnvizSerialRelations; it stays null until the getter first reads it or the
    /// setter assigns it.
    /// </summary>
    private Dictionary<string, string> _anvizSerialRelations;


    /// <summary>
    /// Listed in IgnoredProperties, so it keeps this default of true until code sets it; it is
    /// never read from or written to the parameters table.
    /// </summary>
    public bool DbConnected { get; set; } = true;

    /// <summary>
    /// Member names use underscores while the table stores hyphenated culture names such as pt-PT;
    /// GetEnumLanguage and GetStringLanguage translate between the two forms.
    /// </summary>
    public enum AppLanguage {
      pt_PT, //Português
      en_GB, //Inglês
      fr_FR, //Francês
      es_ES, //Espanhol
    }

    /// <summary>
    /// Tempo que um equipamento tem de estar (offline) para ser outrapassado. (min)
    /// </summary>
    public int TimeBetweenMovs { get; set; } = 5;

    public int VacationsDays { get; set; } = 22;

    public string VacationsCode { get; set; } = "";

    public int GprsPort { get; set; } = 4368;

    public DateTime TimeCheckMovs { get; set; } = new DateTime(2000, 1, 1);

    public DateTime HourToChangeDay { get; set; } = new DateTime(2000, 1, 1);

    /// <summary>
    /// Numero de tentativas de ligação a um equipamento, antes de contabilizar como sem ligação  
    /// </summary>
    public int NrTryConnectionDevices { get; set; } = 3;

    public int ScalesPublishDay { get; set; } = 1;

    /// <summary>
    /// Porta de comunicação usada para estabelecer a ligação com o servidor e import/export de dados.
    /// </summary>
    public int ServerPort { get; set; } = 8217;

    public string HourPackageDayToUse { get; set; } = "";
    public string HourPackageDayToUseNegative { get; set; } = "";

    public string BalanceType { get; set; } = "";

    public string NightWorkCode { get; set; } = "";

    /// <summary>
    /// Contabilizar a partir desta data 
    /// </summary>
    public DateTime DoNotCountExtraHoursBefore { get; set; } = new DateTime(2000, 1, 1);

    /// <summary>
    /// ServerVersion and HardwareID are both in IgnoredProperties, so the table never overwrites
    /// these defaults and changes to them are never saved.
    /// </summary>
    public string ServerVersion { get; set; } = "0";

    public string HardwareID { get; set; } = "";

    public DateTime ExtraHourNightShift { get; set; } = new DateTime(2000, 1, 1);

    public DateTime ExtraHourNightShiftEnd { get; set; } = new DateTime(2000, 1, 1);

    public int TimeToCheckOnStart { get; set; } = 10;

    public string IpServer { get; set; } = "127.0.0.1";

    public string PathBackupDB { get; set; } = "";

    public string DBName { get; set; } = "";

    public string GmtTime { get; set; } = "GMT Standard Time";

    /// <summary>
    /// Ignored by LoadParameters and SaveParameters; LoadConfigurationParametro sets it from its
    /// argument and adds a trailing backslash.
    /// </summary>
    public string PicturesLocation { get; set; } = "";

    public string DefaultSchedule { get; set; } = "";

    public string HourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours { get; set; } = "";

    public string VacationsTextColor { get; set; } = "";

    public string VacationsBackColor { get; set; } = "";

    public string DescriptionToAppearInDaysWithoutSchedule { get; set; } = "";

    public string WeekendsBackColor { get; set; } = "";

    public string WeekendsTextColor { get; set; } = "";

    public string HolidaysBackColor { get; set; } = "";

    public string HolidaysTextColor { get; set; } = "";

    public string ExceptionsBackColor { get; set; } = "";

    public string ExceptionsTextColor { get; set; } = "";

    public string ApprovalsBackColor { get; set; } = "";

    public string ApprovalsTextColor { get; set; } = "";

    public int SmtpPort { get; set; } = 25;

    public string SmtpServer { get; set; } = "";

    public string SmtpLogin { get; set; } = "";

    public string SmtpPassword { get; set; } = "";

    public string SmtpEmail { get; set; } = "";

    public string SmtpName { get; set; } = "";

    public string PortalPasswordRegex { get; set; } = "";

    public string VacationsTextColorWhenMovements { get; set; } = "";

    public string VacationsBackColorWhenMovements { get; set; } = "";

    public string CustomReportHeaderText { get; set; } = "";

    public DateTime DateOfNextProofOfLife { get; set; } = new DateTime(2999, 1, 1);

    public string DefaultDomainName { get; set; } = "";

    public bool ShowBirthdayInformation { get; set; } = true;

    public bool DefaultShowPopupsVacations { get; set; } = true;

    public int FirstDayOfProcessingExtraHoursUntilAndAfterLimit { get; set; } = 1;

    /// <summary>
    /// Property names kept out of the table in both directions. LoadParameters checks a row's
    /// stored name against this set before NameMappings is applied, and SaveParameters checks the
    /// property name. Eight of the thirteen entries are objects or lists rather than single values,
    /// and AppVersionName has no setter.
    /// </summary>
    private static readonly HashSet<string> IgnoredProperties = new HashSet<string>
    {
      "TimeTrackPermitions",
      "DbConnected",
      "ServerVersion",
      "HardwareID",
      "AllAuxTab",
      "Months",
      "Years",
      "SchedulesOperations",
      "AllDevices",
      "UserAutentication",
      "PicturesLocation",      
      "AnvizSerialRelations",
      "AppVersionName"
    };

    /// <summary>
    /// Maps a property name (key) to the name stored in the table (value) where the two differ.
    /// SaveParameters looks up by key to get the stored name; LoadParameters searches by value to
    /// get back the property, so a row named timeCheckBefore fills TimeToCheckOnStart. Each value
    /// must be unique for that reverse search to pick the right key.
    /// </summary>
    private static readonly Dictionary<string, string> NameMappings = new Dictionary<string, string>
    {
        { "HiddeExtraHoursOnDayWithSchedule", "hiddeExtraHours" },
        { "RoundExtraHours", "extraHour3030" },
        { "ExtraHourNightShift", "initHourNightShift" },
        { "ExtraHourNightShiftEnd", "endHourNightShift" },
        { "TimeToCheckOnStart", "timeCheckBefore" }
    };

    /// <summary>
    /// Only stores the logic object; every setting starts at its initialiser or type default until
    /// LoadParameters, LoadConfigurationParametro or LoadAuxiliarParameters fills it.
    /// </summary>
    public Parameters(Logic logic) { _logic = logic; }

    /// <summary>
    /// MemberwiseClone copies value-type and string properties but shares every reference-typed
    /// property, such as the ArrayLists, AllAuxTab and the Anviz dictionary, with the original.
    /// Because GetModifiedProperties compares with object.Equals, a shared list is reported as
    /// changed only when the copy is given a new instance, not when its contents are edited.
    /// </summary>
    public Parameters ShallowCopy() { return (Parameters)MemberwiseClone(); }

    //Client Params

    public int SyncDevicesDate { get; set; }

    public int VerifyDataBaseConnection { get; set; }

    public int AuthenticationTryPermited { get; set; }

    public bool WebAccess { get; set; }

    public string DefaultLookAndFeel { get; set; }

    public bool DiscountExtraHoursOnWorkHours { get; set; }

    public string CompanyLogo { get; set; }

    public string CompanyName { get; set; }

    public string CompanyNIF { get; set; }

    public string CompanyAddress { get; set; }

    public string CompanyZipCode { get; set; }

    public string CompanyCity { get; set; }

    public string CompanyPhone { get; set; }

    public string CompanyFax { get; set; }

    public string CompanyCountry { get; set; }

    public string CompanyEmail { get; set; }

    public string ManageIRS { get; set; }

    public bool IgnoreHolidays { get; set; }

    public bool AutomaticAnalyseMovs { get; set; }

    public bool AutomaticOutOnDayEnd { get; set; }

    //Processing Params

    public bool SundayFaultsFD { get; set; }

    public bool GprsModule { get; set; }

    public bool GenerateExceptionsOnExtraHours { get; set; }

    public bool ScheduleEntryAndExitHourFixed { get; set; }

    public bool HiddeExtraHoursOnDayWithSchedule { get; set; }

    public bool RoundExtraHours { get; set; }

    public bool RemoveLunchHour { get; set; }

    public bool RemoveLunchHourIsent { get; set; }

    public bool CheckMovsOnInit { get; set; }

    public bool AutomaticRecalcData { get; set; }

    public bool ShowOnlyOneMovDay { get; set; }

    public bool AllVacationsMarked { get; set; }

    public int PreferenceTimeLimit { get; set; }

    public int SwitchTimeLimit { get; set; }

    public bool DefaultHourPackage { get; set; }
    
    //Hour Package

    public bool UseHourPackage { get; set; }

    public int HourPackageMaxDayMinutes { get; set; }

    public int HourPackageMaxMonthMinutes { get; set; }

    public int HourPackageMaxMonthPass { get; set; }

    public int HourPackageMaxQuarterPass { get; set; }

    public bool HourPackageUseAutomaticallyAbsences { get; set; }

    public bool HourPackageUseAutomaticallyDelays { get; set; }

    public bool HourPackageDifferentValueSunday { get; set; }

    public bool HourPackageFullDaySunday { get; set; }

    public bool HourPackageHalfDaySunday { get; set; }

    public bool HourPackageFixedValueSunday { get; set; }

    public int HourPackageFixedValueSundayMinutes { get; set; }

    public int HourPackageMinDayMinutes { get; set; }

    public bool HourPackageRoundValues { get; set; }

    public int HourPackageRoundValuesBlock { get; set; }

    public bool HourPackageRoundLower { get; set; }

    public bool HourPackageRoundHigher { get; set; }

    public bool HourPackagePermitDiscountFullDayOfAbsence { get; set; }

    public bool HourPackageShowExtraHours { get; set; }

    public bool HourPackageFullDayHoliday { get; set; }


    //Special Params

    //Used when in the movements of the day if there is only one punch of exit and only one of entry or the entry is before (tolerance) of the entry in the schedule and the exit is after (tolerance) of the scale

    public bool ExtraHoursDiscountTolerancePeriod { get; set; }


    public bool AbsenceInNotFullWork { get; set; }



    public bool IgnoreExtraHours { get; set; }

    //Quando existir mais de um pedido extra de trabalho no mesmo dia, não conta essas horas


    public bool FaultInCaseOfLateEntryOrEarlyExit { get; set; }

    //Quando existir atrasos ou saídas antecipadas o utilizador ter de justificar


    public bool FaultInCaseOfLateEntryOrEarlyExitBreaks { get; set; }

    //Quando existir atrasos ou saídas antecipadas no intervalo o utilizador ter de justificar


    public bool FaultInCaseOfMissingFixedSchedule { get; set; }

    //Quando falta um período com horário fixo o utilizador ter de justificar


    public bool ToleranceCountToLateEntry { get; set; }

    //As tolerâncias contam como atrasos


    public bool BreakCountToLateTime { get; set; }

    //Os intervalos contam como atraso


    public bool AllDaysInReports { get; set; }

    //Mostrar os dias em todos os relatórios


    public bool DiscountOneHourDinnerAfter20h { get; set; }

    public bool DiscountAbsencesFromExpectedHours { get; set; }

    public bool ShowAddMovimentsPage { get; set; }

    public bool DiscountVacationsIfWork { get; set; }

    public bool HoursPackageAutomaticallyApproved { get; set; }

    public bool HoursPackageNegativeValues { get; set; }


    public int MaxLateMonth { get; set; }

    public bool AlwaysDiscountLateTime { get; set; }

    public bool ShowAbsencesColor { get; set; }

    public bool VacationsWithoutSchedule { get; set; }

    public bool NeedApprovedBySuperior { get; set; }

    public int MaxExtraHoursWorkDays { get; set; }

    public int MaxExtraHoursNotWorkDays { get; set; }

    public int MaxExtraHoursWeek { get; set; }

    public int MaxExtraHoursMonth { get; set; }

    public int MaxExtraHoursYear { get; set; }

    public bool ExtraHoursSundayFullTime { get; set; }

    public int TaskManagementIndexType { get; set; }

    public int TaskManagementIndexValue { get; set; }

    /// <summary>
    /// In IgnoredProperties, so it is neither loaded nor saved; AppVersionName reads it, so it has
    /// to be assigned before that getter is used.
    /// </summary>
    public Version TimeTrackPermitions { get; set; }

    public bool PlaySounds { get; set; }

    public bool RoundParamExtraHours { get; set; }

    /// <summary>
    /// AllAuxTab and the four ArrayLists below are all in IgnoredProperties; Months, Years and
    /// SchedulesOperations are filled by LoadAuxiliarParameters.
    /// </summary>
    public AllAuxTables AllAuxTab { get; set; }

    public ArrayList Months { get; set; }

    public ArrayList Years { get; set; }

    public ArrayList SchedulesOperations { get; set; }

    public ArrayList AllDevices { get; set; }

    public bool IsClientAdmin { get; set; }

    /// <summary>
    /// Read from the table through GetEnumLanguage and written back through GetStringLanguage,
    /// since Convert.ChangeType cannot turn text into this enum.
    /// </summary>
    public AppLanguage Language { get; set; }

    public AutUser UserAutentication { get; set; }

    public bool AutoLoadUSBfingers { get; set; }

    public int MinTimeForExtraHours { get; set; }

    public enum OutsTypes {
      HOLIDAY,
      VACATION,
      ABSENCE,
    }

    public int HourPackageFirstToExtraHours { get; set; }

    public int HourPackageFirstToPackageHours { get; set; }

    public int HoursPackagePercent { get; set; }

    public bool ExtraHoursOnSundayGoesNormal { get; set; }

    public bool ExtraHoursOnSaturdayGoesNormal { get; set; }

    public bool ExtraHoursOnHolidaysGoesNormal { get; set; }

    public bool TasksAreExportedAsEmployees { get; set; }

    public int ToleranceForAssigningTasksToEmployees { get; set; }

    public bool UseLocalTime { get; set; }

    public bool AllowTaskMode { get; set; }

    public int HourPackageMaxDayMinutesNegative { get; set; }

    public int HourPackageMaxMonthMinutesNegative { get; set; }

    public bool AllowMultiSelect { get; set; }

    public bool CompensatoryBreakCalculatedThroughRestHoursBetweenShifts { get; set; }

    public int ValueToDiscountFromExtraHours { get; set; }

    public bool IgnoreCoordinates { get; set; }

    public bool RequiredApprovalMovementsOutsideSchedule { get; set; }

    public bool RejectedMovementsOutsideScheduleCreateMovementOnSchedule { get; set; }

    public int HourPackageNumberOfMinutesToAccumulateForEachExtraHours { get; set; }

    public bool HourPackageOnlyUnroundedTimeOfExtraHoursCounts { get; set; }

    public int HourPackageFirstHourPercentage { get; set; }

    public int HourPackageSecondHourPercentage { get; set; }

    public int HourPackageThirdHourPercentage { get; set; }

    public int HourPackageSaturdayPercentage { get; set; }

    public int HourPackageSundayPercentage { get; set; }

    public int HourPackageHolidayPercentage { get; set; }

    public bool AllWorkingTimeOutsideTheSchedulePeriodIsConsideredExtraHours { get; set; }

    public bool HourPackageNeedEmployeeJustification { get; set; }

    public int ToleranceNightWork { get; set; }

    public int TimeToRemoveOnDayWithoutSchedule { get; set; }

    public int MinWorkTimeOnDayWithoutScheduleToRemoveTime { get; set; }

    public bool MachinesSelectedInSectorsMovements { get; set; }

    public int HourPackageHolidayFixedValue { get; set; }

    public int HourPackageHolidayMinTimeToUseFixedValue { get; set; }

    public bool RoundExtraHoursUp { get; set; }

    public bool HolidayAsNormalDayIfEmployeeHasSchedule { get; set; }

    public bool OnlyShowToRolesOnlyIsDataDaysWithErrors { get; set; }

    public bool NeedTaskManagementSectorsMovementsApproval { get; set; }

    public bool NeedMobileTaskManagementMovementsApproval { get; set; }

    public int AutomaticallyApproveTaskManagementMovementsAfterXDays { get; set; }

    public bool TimeBeforeOrAfterScheduleAsDayOff { get; set; }

    public bool RequiredObservationOnMobile { get; set; }

    public bool AllowCanteenMode { get; set; }

    public bool AddAbsenceIfNoBreakMovements { get; set; }

    public bool AutomaticMovements { get; set; }

    public bool AutomaticTaskMovements { get; set; }

    public bool AutomaticMovementsInBackGround { get; set; }

    public int MinimumDistanceCheckAutomaticMovements { get; set; }

    public int MinimumTimeCheckAutomaticMovements { get; set; }

    public int MinimumWokTimeToCountMeal { get; set; }

    public int MinimumWokTimeOnDayOffToCountMeal { get; set; }

    public bool AddAbsenceIfBreakLongerThanDuration { get; set; }

    /// <summary>
    /// The getter creates an empty dictionary on first read, so callers get a dictionary even
    /// before LoadAuxiliarParameters runs; assigning null through the setter makes the next read
    /// create a fresh empty one.
    /// </summary>
    public Dictionary<string, string> AnvizSerialRelations {
      get {
        if (_anvizSerialRelations == null) {
          _anvizSerialRelations = new Dictionary<string, string>();
        }
        return _anvizSerialRelations;
      }
      set => _anvizSerialRelations = value;
    }

    /// <summary>
    /// Has no setter, so LoadParameters sees CanWrite as false for it, and it is also listed in
    /// IgnoredProperties.
    /// </summary>
    public string AppVersionName { get { return Shared.ReplaceStrings(TimeTrackPermitions.AppVersionName); } } //like "23.2.4 Básico"

    public bool ApprovalByLevels { get; set; }

    public bool ApprovalByLevelsVacations { get; set; }

    public bool ApprovalByLevelsAbsences { get; set; }

    public bool ApprovalByLevelsMoviments { get; set; }

    public int NumberDaysRaiseApprovalLevel { get; set; }

    public bool RequiredNumberOfApprovals { get; set; }

    public int NumberOfApprovals { get; set; }

    public bool ApprovalVacationsRequired { get; set; }

    public bool ApprovalAbsencesRequired { get; set; }

    public bool ApprovalMovimentsRequired { get; set; }

    public bool ApprovalExtraHoursRequired { get; set; }

    public bool ApprovalNewEmployeesRequired { get; set; }

    public bool ApprovalEditEmployeesRequired { get; set; }

    public bool ApprovalDeleteEmployeesRequired { get; set; }

    public int TimeBetweenAccessMovs { get; set; } //In Seconds

    public bool AutomaticApproveSystemFaults { get; set; } //Atribuição automática de falta (Sistema)-> Aprovar

    public bool WorkHoursOnlyInScheduleTime { get; set; } //Trabalho - contabilizar apenas no periodo horario

    public bool ApprovalLevelUp { get; set; }

    public bool AbsenceInNotApprove { get; set; }

    public bool AccessTimeMovimentWithWorkCode { get; set; }

    public int TimeIgnoreTaskMovs { get; set; }

    public bool AutomaticCloseTask { get; set; }

    public bool AutomaticStartAssiduity { get; set; }

    public bool HourPackagePermitDiscountEffectiveWorkLessThanExpectedWork { get; set; }

    public bool FullEffectiveHours { get; set; }

    public bool IgnoreMovimentsDateGreaterThanToday { get; set; }

    public bool NeedToBeInZoneForMovimentsBeAccepted { get; set; }

    public bool IgnoreSecondsOfMovements { get; set; }

    //AD
    public bool LoginAD { get; set; }

    public bool SendToCloud { get; set; }

    public bool UseMonitor { get; set; }

    public bool HourPackageNotCountNightWork { get; set; }

    public int MinExtraHoursWorkDays { get; set; }

    public int MaxAbsencesWorkDays { get; set; }

    public bool TypologyExtraHoursOnlyOnDaysWithoutSchedule { get; set; }

    public bool AddMonthlyAbsence { get; set; }

    public bool MovimentsDashboardShowOnlyLastMov { get; set; }

    public int MovimentsDashBoardNumberDays { get; set; }

    /// <summary>
    /// StartDayOfPeriod and NumberOfDaysToChangePeriod drive the period computed in
    /// LoadConfigurationParametro; a start day of zero or less means the first of the month.
    /// </summary>
    public int StartDayOfPeriod { get; set; }

    public int NumberOfDaysToChangePeriod { get; set; }

    public bool AllowEmployeesChangeBackVacations { get; set; }

    public bool SmtpSsl { get; set; }

    public bool SmtpUseCredentials { get; set; }

    public int SmtpTimeout { get; set; }

    public bool Need2FA { get; set; }

    public int NumberMinutes2FA { get; set; }

    public bool Send2FAByEmail { get; set; }

    public bool Send2FABySMS { get; set; }

    public bool SmtpRelay { get; set; }

    public bool SendEmailsInHtml { get; set; }

    //Mobile Only

    public bool PortalUseDemo { get; set; }

    public bool PortalHideExtraHours { get; set; }

    public bool PortalHalfDayVacations { get; set; }

    public bool PortalUnmarkVacations { get; set; }

    public bool PortalShowBirthdays { get; set; }

    public bool PortalShow3NamesBirthday { get; set; }

    public bool PortalOnlyViewPersonalData { get; set; }

    public bool PortalDateBirthAutomaticApprove { get; set; }

    public bool PortalGenderAutomaticApprove { get; set; }

    public bool PortalMaritalStatusAutomaticApprove { get; set; }

    public bool PortalIdentityTicketAutomaticApprove { get; set; }

    public bool PortalIdentityTicketDateAutomaticApprove { get; set; }

    public bool PortalIdentityTicketCityAutomaticApprove { get; set; }

    public bool PortalFiscalNumberAutomaticApprove { get; set; }

    public bool PortalSocialSecurityAutomaticApprove { get; set; }

    public bool PortalPassportNumberAutomaticApprove { get; set; }

    public bool PortalDependenceNumberAutomaticApprove { get; set; }

    public bool PortalNumberOfChildsAutomaticApprove { get; set; }

    public bool PortalNationalityAutomaticApprove { get; set; }

    public bool PortalAcademicDegreeAutomaticApprove { get; set; }

    public bool PortalNibAutomaticApprove { get; set; }

    public bool PortalAddressAutomaticApprove { get; set; }

    public bool PortalPostalCodeAutomaticApprove { get; set; }

    public bool PortalCityAutomaticApprove { get; set; }

    public bool PortalPersonalHousePhoneAutomaticApprove { get; set; }

    public bool PortalPersonalMobilePhoneAutomaticApprove { get; set; }

    public bool PortalPersonalEmailAutomaticApprove { get; set; }

    public bool PortalEmergencyName1AutomaticApprove { get; set; }

    public bool PortalEmergencyPhone1AutomaticApprove { get; set; }

    public bool PortalEmergencyName2AutomaticApprove { get; set; }

    public bool PortalEmergencyPhone2AutomaticApprove { get; set; }


    public bool PortalShowInfoHumanResources { get; set; }

    public bool PortalShowWidgetAlerts { get; set; }

    public bool PortalShowWidgetNews { get; set; }

    public bool PortalShowWidgetMoviments { get; set; }

    public bool PortalShowWidgetOccupation { get; set; }

    public bool PortalShowWidgetContingents { get; set; }

    public bool PortalShowWidgetDevices { get; set; }

    public bool PortalShowWidgetMail { get; set; }

    public bool PortalShowWidgetAudit { get; set; }

    public bool PortalShowWidgetComms { get; set; }

    public bool PortalShowWidgetOccupationDevice { get; set; }

    public bool PortalShowWidgetExceptions { get; set; }

    public bool PortalShowWidgetOccupationZones { get; set; }

    public int LimitDepartmentVacations { get; set; }

    public bool TimeMovementsClassifiedWithWorkCode { get; set; }

    public bool ApprovalOlderVacationsRequired { get; set; }

    public bool VacationsDifferentColorsWhenMovements { get; set; }

    public bool VacationsAlertsWhenMovements { get; set; }

    public bool DontAllowCancelApprovedVacations { get; set; }

    public bool ApprovalByLevelsExtraHours { get; set; }

    public bool MovementsInToleranceCountToWork { get; set; }

    public bool ShowExpectedHoursInAllReportDays { get; set; }

    public bool MovementsInBreakToleranceCountToWork { get; set; }

    public bool AllowSelectAllEmployeesInMobileMultipleMovements { get; set; }

    public bool AddAbsencesAndExtraHoursInExemptSchedules { get; set; }

    public int NumberOfMonthsToKeepInEticadataTasksIntegration { get; set; }

    public int IgnoreAllMovimentsBetweenSeconds { get; set; }

    public bool ShowDetailedInformationInOutMobileMovements { get; set; }

    public bool UseScheduleTimeIfMovementsInTolerancePeriod { get; set; }

    public bool RemoveToleranceTimeFromExtraHours { get; set; }

    public bool RoundEffectiveWork { get; set; }

    public bool RoundEffectiveWorkUp { get; set; }

    public int RoundEffectiveWorkTime { get; set; }

    public bool RoundTaskWork { get; set; }

    public bool RoundTaskWorkUp { get; set; }

    public int RoundTaskWorkTime { get; set; }

    public bool ShowActiveDirectoryLoginPage { get; set; }

    public bool ShowRhNumberInsteadNumberOnReports { get; set; }

    public bool AllowToSendWarningsToAll { get; set; }

    public bool EmployeesOnlyEditWarningsCreatedByThem { get; set; }

    public bool OnlyAppearWarningsCreatedAndSentToEmployee { get; set; }

    public bool ToleranceTimeDoesNotCountToEffectiveHours { get; set; }

    public bool ShowEmployeesDepartmentInAllReports { get; set; }

    public bool AllowMultipleTasksSimultaneously { get; set; }

    public bool RequiredMaterialRequestOptions { get; set; }

    public int NumberDaysToJustifyAbsences { get; set; }

    public bool AddFullDayAbsenceOnMaxLate { get; set; }

    /// <summary>
    /// Sets Language to pt_PT and USB finger auto-load on, stores the pictures folder, then
    /// computes the default period into Utils.appStartDate and Utils.appEndDate from the current
    /// date and time. It always returns true. Because Language is assigned here, calling this after
    /// LoadParameters resets a loaded language to pt_PT.
    /// </summary>
    public bool LoadConfigurationParametro(string pictures) {
      Language = AppLanguage.pt_PT;
      AutoLoadUSBfingers = true;

      this.PicturesLocation = pictures;
      // Guarantees a trailing backslash so file names can be appended directly; a path that
      // already ends in one is left as it is.
      if (!this.PicturesLocation.EndsWith("\\")) { this.PicturesLocation += "\\"; }


      int year, month, days_in_month;
      year = DateTime.Now.Year;
      month = DateTime.Now.Month;
      days_in_month = DateTime.DaysInMonth(year, month);
      // Picks this month's start day: StartDayOfPeriod clamped to the month's length, or the 1st
      // when it is zero or negative. For example a start day of 31 in a 30-day month gives the
      // 30th, at midnight.
      if (this.StartDayOfPeriod > 0) {
        if (this.StartDayOfPeriod > days_in_month) {
          Utils.appStartDate = new DateTime(year, month, days_in_month);
        } else {
          Utils.appStartDate = new DateTime(year, month, this.StartDayOfPeriod);
        }
      } else {
        Utils.appStartDate = new DateTime(year, month, 1);
      }

      // A start day still ahead of now moves to the same day of the previous month; AddMonths
      // clamps the day, so a 31st becomes the last day of a shorter month. A start day equal to
      // today is not ahead, because the start is at midnight.
      if (Utils.appStartDate > DateTime.Now) {
        Utils.appStartDate = Utils.appStartDate.AddMonths(-1);
      }

      // Once more than NumberOfDaysToChangePeriod days have passed since the start, the period
      // runs from the start to the last second of yesterday. Example: start day 15, today the
      // 10th, 5 days to change: the start moved to the 15th of last month, the 20th of last month
      // has passed, so the end is yesterday at 23:59:59.
      if (DateTime.Now > Utils.appStartDate.AddDays(this.NumberOfDaysToChangePeriod)) {
        Utils.appEndDate = DateTime.Now.Date.AddSeconds(-1);
      } else {
        // Otherwise the whole previous period is used. Example: start day 15, today the 17th, 5
        // days to change: the 20th has not come yet, so the start goes back to the 15th of last
        // month and the end is 23:59:59 on the 14th of this month.
        Utils.appStartDate = Utils.appStartDate.AddMonths(-1);
        Utils.appEndDate = Utils.appStartDate.AddMonths(1).AddSeconds(-1);
      }
      // Passes the SendToCloud value of the logic object's own Parameters instance, which need not
      // be this instance, to the database layer.
      _logic.DbMethods.SetSendToCloud(_logic.Parameters.SendToCloud);
      return true;
    }

    /// <summary>
    /// Fills the given instance, not this one, from rows with name and value columns and returns
    /// that same instance. Each row's name is checked against IgnoredProperties, mapped back
    /// through NameMappings, then matched to a public property ignoring case. Rows with no writable
    /// property are reported on the console and skipped, and properties with no row keep their
    /// previous value; if two rows match one property, the later row wins.
    /// </summary>
    public Parameters LoadParameters(Parameters parameters, DataTable dtParameters) {
      foreach (DataRow row in dtParameters.Rows) {
        string paramName = row["name"].ToString();
        if (!IgnoredProperties.Contains(paramName)) {
          if (NameMappings.ContainsValue(paramName)) {
            // Reverse lookup over NameMappings by value; for example initHourNightShift becomes
            // ExtraHourNightShift before the property search.
            paramName = NameMappings.FirstOrDefault(x => x.Value == paramName).Key;
          }
          string value = row["value"].ToString();
          // IgnoreCase lets a row whose name differs only in letter case still find its property;
          // SaveParameters matches back with a case- and accent-insensitive collation.
          PropertyInfo prop = typeof(Parameters).GetProperty(paramName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
          if (prop != null && prop.CanWrite) {
            // Convert.ChangeType parses the text with the current culture; a bool needs True or
            // False in any letter case, so text such as 1 throws, and an empty value for an int or
            // DateTime property also throws, landing in the catch below.
            try {
              // Verifica se o tipo de destino é AppLanguage
              if (prop.PropertyType.Name == "AppLanguage") {
                // Convert.ChangeType cannot build an enum from text, so the language goes through
                // GetEnumLanguage, which logs a warning and falls back to pt_PT on unknown text.
                prop.SetValue(parameters, GetEnumLanguage(value));
              } else {
                // Converter o valor para o tipo da propriedade e atribuir ao objeto parameters
                prop.SetValue(parameters, Convert.ChangeType(value, prop.PropertyType));
              }
            } catch (Exception ex) {
              // The failure is only written to the console; the loop goes on with the next row and
              // the property keeps whatever value it had.
              Console.WriteLine($"Erro ao converter o valor do parâmetro {paramName}: {ex.Message}");
            }
          } else {
            Console.WriteLine($"Parâmetro {paramName} não encontrado na classe {typeof(Parameters).Name}.");
          }
        }
      }
      return parameters;
    }

    /// <summary>
    /// Writes to the table every property that differs between the two instances and returns the
    /// result of ExecuteQueries, or 1 without touching the database when nothing differs. Values
    /// are taken from newParameters as text: a bool becomes True or False, which LoadParameters
    /// reads back through Convert.ChangeType.
    /// </summary>
    public int SaveParameters(Parameters oldParameters, Parameters newParameters) {
      // Obtém as propriedades que foram modificadas
      List<string> modifiedProperties = GetModifiedProperties(oldParameters, newParameters);

      if (modifiedProperties.Count > 0) {
        StringBuilder sba = new StringBuilder();
        // Sets year-month-day order for date strings in this batch, which covers the updatedAt
        // values written below.
        sba.AppendLine("SET DATEFORMAT ymd");

        foreach (var propertyName in modifiedProperties) {
          // The name comes from GetProperties, so this exact-case lookup always finds the
          // property.
          object newPropValue = typeof(Parameters).GetProperty(propertyName).GetValue(newParameters);
          string dbName = propertyName;
          // Ignored names are dropped here rather than in GetModifiedProperties, so a changed
          // object such as AllDevices produces no statement.
          if (!IgnoredProperties.Contains(dbName)) {
            if (NameMappings.ContainsKey(dbName)) {
              dbName = NameMappings[dbName];
            }
            // Single quotes are doubled so the value stays inside the SQL string literal. A null
            // value becomes an empty string. The language is stored in the form GetEnumLanguage reads.
            string safeValue = ((newPropValue is AppLanguage lang ? GetStringLanguage(lang) : Convert.ToString(newPropValue)) ?? "").Replace("'", "''");
            // Only an existing row whose name matches is updated; a setting with no row is not
            // inserted. The collation makes the match ignore case and accents, like the IgnoreCase
            // lookup on load.
            string sql = $"UPDATE [Parameters] SET value = '{safeValue}', updatedAt = '{Utils.DateTimeNowToString()}' WHERE name COLLATE Latin1_General_CI_AI = '{dbName}';";
            sba.AppendLine(sql);
          }
        }
        return _logic.DbMethods.ExecuteQueries(sba.ToString(), false);
      }
      return 1;
    }

    /// <summary>
    /// Compares every public property of the two instances with object.Equals and returns the names
    /// that differ, in the order reflection lists them; identical instances give an empty list.
    /// Value types, strings and Version compare by value, while ArrayList and Dictionary compare by
    /// reference identity.
    /// </summary>
    public List<string> GetModifiedProperties(Parameters original, Parameters updated) {
      List<string> modifiedProperties = new List<string>();
      PropertyInfo[] properties = typeof(Parameters).GetProperties();
      foreach (var prop in properties) {
        var originalValue = prop.GetValue(original);
        var updatedValue = prop.GetValue(updated);
        if (!object.Equals(originalValue, updatedValue)) {
          modifiedProperties.Add(prop.Name);
        }
      }
      return modifiedProperties;
    }

    /// <summary>
    /// Converts a stored culture name to the enum with an exact, case-sensitive match, so en-gb or
    /// a null value takes the default branch. The warning is prefixed with the account id only when
    /// the database layer is in cloud mode.
    /// </summary>
    public AppLanguage GetEnumLanguage(string lang) {
      switch (lang) {
        case "pt-PT":
          return AppLanguage.pt_PT;
        case "en-GB":
          return AppLanguage.en_GB;
        case "fr-FR":
          return AppLanguage.fr_FR;
        case "es-ES":
          return AppLanguage.es_ES;
        default:
          
          Shared.Log.Warn((_logic.DbMethods.UseCloud ? _logic.DbMethods.AccountID : "") + " Unable to recognize app language from parameters! pt-PT assumed");
          return AppLanguage.pt_PT;
      }
    }

    /// <summary>
    /// Inverse of GetEnumLanguage, producing the text SaveParameters writes. The default branch is
    /// reached only for a number cast to AppLanguage outside the four members, and yields pt-PT.
    /// </summary>
    public string GetStringLanguage(AppLanguage enumLang) {
      switch (enumLang) {
        case AppLanguage.pt_PT:
          return "pt-PT";
        case AppLanguage.en_GB:
          return "en-GB";
        case AppLanguage.fr_FR:
          return "fr-FR";
        case AppLanguage.es_ES:
          return "es-ES";
        default:
          return "pt-PT";
      }
    }

    /// <summary>
    /// Rebuilds the lookup lists from scratch on each call: an empty Anviz serial map, the twelve
    /// localised month names in calendar order, a span of years and the schedule repeat options,
    /// all read from Resx at call time.
    /// </summary>
    public void LoadAuxiliarParameters() {
      // Replaces any existing relations, including ones added earlier through the lazy getter.
      AnvizSerialRelations = new Dictionary<string, string>();

      Months = new ArrayList() {
        Resx.January,
        Resx.February,
        Resx.March,
        Resx.April,
        Resx.May,
        Resx.June,
        Resx.July,
        Resx.August,
        Resx.September,
        Resx.October,
        Resx.November,
        Resx.December
      };

      // Twenty-one years centred on the current year: with current year Y the list runs from Y-10
      // to Y+10 in ascending order, stored as boxed ints.
      int yearAux = DateTime.Now.Year - 10;
      Years = new ArrayList();
      for (int i = 0; i < 21; i++) {
        Years.Add(yearAux);
        yearAux++;
      }

      // Twelve options in a fixed order: every day, working days, weekends, odd weeks, even weeks,
      // then each weekday from Monday to Sunday.
      SchedulesOperations = new ArrayList() {
        Resx.EveryDay,
        Resx.EveryWorkingDay,
        Resx.EveryWeekend,
        Resx.AllOddWeeks,
        Resx.AllEvenWeeks,
        Resx.EveryMonday,
        Resx.EveryTuesday,
        Resx.EveryWednesday,
        Resx.EveryThursday,
        Resx.EveryFriday,
        Resx.EverySaturday,
        Resx.EverySunday
      };
    }
  }
}
