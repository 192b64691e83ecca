-- Tables and seed rows of the hours-bank settings page. Plain SQL that SQL Server and the
-- SqlHelper stand-in (SQLite) both run. Rows are soft-deleted by setting deletedAt.
CREATE TABLE Parameters (
  idParameters NVARCHAR(36) NOT NULL PRIMARY KEY,
  name NVARCHAR(200) NOT NULL,
  value NVARCHAR(4000) NULL,
  createdAt DATETIME NULL,
  updatedAt DATETIME NULL
);

CREATE TABLE Reasons (
  idReasons NVARCHAR(36) NOT NULL PRIMARY KEY,
  name NVARCHAR(200) NOT NULL,
  createdAt DATETIME NULL,
  deletedAt DATETIME NULL
);

CREATE TABLE HoursPackageReasonsConfigurations (
  idHoursPackageReasonsConfigurations NVARCHAR(36) NOT NULL PRIMARY KEY,
  idReasons NVARCHAR(36) NOT NULL,
  minutes INT NOT NULL,
  createdAt DATETIME NULL,
  updatedAt DATETIME NULL,
  deletedAt DATETIME NULL
);

CREATE TABLE SystemAudit (
  idSystemAudit NVARCHAR(36) NOT NULL PRIMARY KEY,
  idAudit NVARCHAR(36) NOT NULL,
  descriptionPT NVARCHAR(4000) NULL,
  descriptionEN NVARCHAR(4000) NULL,
  descriptionFR NVARCHAR(4000) NULL,
  descriptionES NVARCHAR(4000) NULL,
  idUser NVARCHAR(36) NULL,
  source NVARCHAR(50) NULL,
  createdAt DATETIME NULL
);

CREATE TABLE Users (
  idUsers NVARCHAR(36) NOT NULL PRIMARY KEY,
  name NVARCHAR(200) NOT NULL,
  username NVARCHAR(100) NOT NULL,
  password NVARCHAR(200) NOT NULL,
  createdAt DATETIME NULL,
  deletedAt DATETIME NULL
);

CREATE TABLE UsersFunctions (
  idUsersFunctions NVARCHAR(36) NOT NULL PRIMARY KEY,
  idUsers NVARCHAR(36) NOT NULL,
  idFunctions NVARCHAR(36) NOT NULL,
  deletedAt DATETIME NULL
);

INSERT INTO Parameters (idParameters, name, value) VALUES
('0a5e1c4e-0001-4000-8000-000000000001', 'Language', 'pt-PT'),
('0a5e1c4e-0001-4000-8000-000000000002', 'UseHourPackage', 'True'),
('0a5e1c4e-0001-4000-8000-000000000003', 'HourPackageDayToUse', '2;3;4;5;6;'),
('0a5e1c4e-0001-4000-8000-000000000004', 'HourPackageDayToUseNegative', '2;3;4;5;6;'),
('0a5e1c4e-0001-4000-8000-000000000005', 'HourPackageUseAutomaticallyAbsences', 'False'),
('0a5e1c4e-0001-4000-8000-000000000006', 'HourPackageUseAutomaticallyDelays', 'False'),
('0a5e1c4e-0001-4000-8000-000000000007', 'HourPackageDifferentValueSunday', 'False'),
('0a5e1c4e-0001-4000-8000-000000000008', 'HourPackageFullDaySunday', 'False'),
('0a5e1c4e-0001-4000-8000-000000000009', 'HourPackageHalfDaySunday', 'False'),
('0a5e1c4e-0001-4000-8000-000000000010', 'HourPackageFixedValueSunday', 'False'),
('0a5e1c4e-0001-4000-8000-000000000011', 'HourPackageFixedValueSundayMinutes', '0'),
('0a5e1c4e-0001-4000-8000-000000000012', 'HourPackageMinDayMinutes', '0'),
('0a5e1c4e-0001-4000-8000-000000000013', 'HourPackageMaxDayMinutes', '60'),
('0a5e1c4e-0001-4000-8000-000000000014', 'HourPackageMaxMonthMinutes', '120'),
('0a5e1c4e-0001-4000-8000-000000000015', 'HourPackageMaxMonthPass', '420'),
('0a5e1c4e-0001-4000-8000-000000000016', 'HourPackageMaxQuarterPass', '0'),
('0a5e1c4e-0001-4000-8000-000000000017', 'HourPackageRoundValues', 'False'),
('0a5e1c4e-0001-4000-8000-000000000018', 'HourPackageRoundValuesBlock', '15'),
('0a5e1c4e-0001-4000-8000-000000000019', 'HourPackageRoundLower', 'False'),
('0a5e1c4e-0001-4000-8000-000000000020', 'HourPackageRoundHigher', 'False'),
('0a5e1c4e-0001-4000-8000-000000000021', 'HourPackagePermitDiscountFullDayOfAbsence', 'False'),
('0a5e1c4e-0001-4000-8000-000000000022', 'HoursPackageAutomaticallyApproved', 'False'),
('0a5e1c4e-0001-4000-8000-000000000023', 'HourPackageShowExtraHours', 'False'),
('0a5e1c4e-0001-4000-8000-000000000024', 'HoursPackageNegativeValues', 'False'),
('0a5e1c4e-0001-4000-8000-000000000025', 'HourPackageFullDayHoliday', 'False'),
('0a5e1c4e-0001-4000-8000-000000000026', 'HourPackagePermitDiscountEffectiveWorkLessThanExpectedWork', 'False'),
('0a5e1c4e-0001-4000-8000-000000000027', 'HourPackageNotCountNightWork', 'False'),
('0a5e1c4e-0001-4000-8000-000000000028', 'HourPackageFirstToExtraHours', '0'),
('0a5e1c4e-0001-4000-8000-000000000029', 'HourPackageFirstToPackageHours', '0'),
('0a5e1c4e-0001-4000-8000-000000000030', 'HoursPackagePercent', '0'),
('0a5e1c4e-0001-4000-8000-000000000031', 'HourPackageNumberOfMinutesToAccumulateForEachExtraHours', '0'),
('0a5e1c4e-0001-4000-8000-000000000032', 'HourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours', '1;2;3;4;5;6;7;8;'),
('0a5e1c4e-0001-4000-8000-000000000033', 'HourPackageOnlyUnroundedTimeOfExtraHoursCounts', 'False'),
('0a5e1c4e-0001-4000-8000-000000000034', 'HourPackageMaxDayMinutesNegative', '0'),
('0a5e1c4e-0001-4000-8000-000000000035', 'HourPackageMaxMonthMinutesNegative', '0'),
('0a5e1c4e-0001-4000-8000-000000000036', 'HourPackageFirstHourPercentage', '0'),
('0a5e1c4e-0001-4000-8000-000000000037', 'HourPackageSecondHourPercentage', '0'),
('0a5e1c4e-0001-4000-8000-000000000038', 'HourPackageThirdHourPercentage', '0'),
('0a5e1c4e-0001-4000-8000-000000000039', 'HourPackageSaturdayPercentage', '0'),
('0a5e1c4e-0001-4000-8000-000000000040', 'HourPackageSundayPercentage', '0'),
('0a5e1c4e-0001-4000-8000-000000000041', 'HourPackageHolidayPercentage', '0'),
('0a5e1c4e-0001-4000-8000-000000000042', 'HourPackageNeedEmployeeJustification', 'False'),
('0a5e1c4e-0001-4000-8000-000000000043', 'HourPackageHolidayFixedValue', '0'),
('0a5e1c4e-0001-4000-8000-000000000044', 'HourPackageHolidayMinTimeToUseFixedValue', '0');

INSERT INTO Reasons (idReasons, name) VALUES
('5b1f0c2a-0002-4000-8000-000000000001', 'Doença'),
('5b1f0c2a-0002-4000-8000-000000000002', 'Consulta médica'),
('5b1f0c2a-0002-4000-8000-000000000003', 'Formação');

INSERT INTO Users (idUsers, name, username, password) VALUES
('9c3d2e1f-0003-4000-8000-000000000001', 'Administrador', 'admin', 'admin');

INSERT INTO UsersFunctions (idUsersFunctions, idUsers, idFunctions) VALUES
('9c3d2e1f-0004-4000-8000-000000000001', '9c3d2e1f-0003-4000-8000-000000000001', '6ed1555a-481d-41e7-aee1-a5eea3c4b336');
