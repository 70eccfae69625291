-- Database of the program (MariaDB). Loaded by stubs/mariadb/start.sh.
CREATE TABLE IF NOT EXISTS ManagementUnit (
  ManagementUnitID INT AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(50) NOT NULL, Name VARCHAR(255) NOT NULL,
  Address VARCHAR(255), PhoneNumber VARCHAR(50), Fax VARCHAR(50),
  Description VARCHAR(500), IsActive TINYINT(1) NOT NULL DEFAULT 1);
CREATE TABLE IF NOT EXISTS Department (
  DepartmentID INT AUTO_INCREMENT PRIMARY KEY, ManagementUnitID INT NOT NULL,
  Code VARCHAR(50) NOT NULL, Name VARCHAR(255) NOT NULL, Address VARCHAR(255),
  PhoneNumber VARCHAR(50), PhoneNumberSecond VARCHAR(50), Fax VARCHAR(50),
  Description VARCHAR(500), IsActive TINYINT(1) NOT NULL DEFAULT 1);
CREATE TABLE IF NOT EXISTS Role (
  RoleID INT AUTO_INCREMENT PRIMARY KEY, RoleName VARCHAR(255) NOT NULL, Description VARCHAR(500));
CREATE TABLE IF NOT EXISTS RolePermission (
  RoleID INT NOT NULL, Type VARCHAR(100) NOT NULL, PRIMARY KEY (RoleID, Type));
CREATE TABLE IF NOT EXISTS Users (
  ID INT AUTO_INCREMENT PRIMARY KEY, DepartmentID INT, RoleID INT,
  UserName VARCHAR(100) NOT NULL UNIQUE, Password VARCHAR(255) NOT NULL,
  FullName VARCHAR(255), Email VARCHAR(255), Address VARCHAR(255),
  PhoneNumber VARCHAR(50), MobileNumber VARCHAR(50),
  CreatedAt DATETIME, UpdatedAt DATETIME, IsAdmin TINYINT(1) NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS LogSystem (
  LogID INT AUTO_INCREMENT PRIMARY KEY, UserName VARCHAR(100), EventTime DATETIME,
  ComponentName VARCHAR(255), EventAction INT, Reference VARCHAR(500));
CREATE TABLE IF NOT EXISTS CustomerGroup (
  GroupID INT AUTO_INCREMENT PRIMARY KEY, GroupName VARCHAR(255) NOT NULL,
  Description VARCHAR(500), RefDate DATETIME, UserID INT NOT NULL);
CREATE TABLE IF NOT EXISTS Customer (
  CustomerID INT AUTO_INCREMENT PRIMARY KEY, CustomerName VARCHAR(255) NOT NULL,
  PhoneNumber VARCHAR(50), Email VARCHAR(255), GroupID INT NOT NULL);
CREATE TABLE IF NOT EXISTS EmailList (
  EmailListID INT AUTO_INCREMENT PRIMARY KEY, FromEmail VARCHAR(255) NOT NULL,
  SmtpServer VARCHAR(255) NOT NULL, Port INT NOT NULL, Account VARCHAR(255), Password VARCHAR(255));
CREATE TABLE IF NOT EXISTS Email (
  EmailID INT AUTO_INCREMENT PRIMARY KEY, EmailName VARCHAR(255) NOT NULL,
  FromEmail VARCHAR(255) NOT NULL, Subject VARCHAR(500), Body TEXT, RefDate DATETIME);
CREATE TABLE IF NOT EXISTS ManagementEmail (
  ManagementEmailID INT AUTO_INCREMENT PRIMARY KEY, ManagementEmailName VARCHAR(255) NOT NULL,
  RefDate DATETIME, EmailID INT NOT NULL, UserID INT, OptionID INT NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS ManagementEmailDetail (
  ManagementEmailDetailID INT AUTO_INCREMENT PRIMARY KEY, ManagementEmailID INT NOT NULL,
  CustomerName VARCHAR(255), PhoneNumber VARCHAR(50), Email VARCHAR(255), GroupID INT,
  GroupName VARCHAR(255), Status VARCHAR(50), ErrorCode VARCHAR(1000));
CREATE TABLE IF NOT EXISTS ServiceList (
  ServiceID INT AUTO_INCREMENT PRIMARY KEY, SenderName VARCHAR(255) NOT NULL,
  ServiceName VARCHAR(255) NOT NULL, ServiceURL VARCHAR(500) NOT NULL,
  ServiceAccount VARCHAR(255), ServicePass VARCHAR(255));
CREATE TABLE IF NOT EXISTS Sms (
  SmsID INT AUTO_INCREMENT PRIMARY KEY, SmsName VARCHAR(255) NOT NULL, RefDate DATETIME,
  ServiceID INT NOT NULL, SmsContent TEXT);
CREATE TABLE IF NOT EXISTS ManagementSms (
  ManagementSmsID INT AUTO_INCREMENT PRIMARY KEY, ManagementSmsName VARCHAR(255) NOT NULL,
  RefDate DATETIME, SmsID INT NOT NULL, UserID INT);
CREATE TABLE IF NOT EXISTS ManagementSmsDetail (
  ManagementSmsDetailID INT AUTO_INCREMENT PRIMARY KEY, ManagementSmsID INT NOT NULL,
  CustomerName VARCHAR(255), PhoneNumber VARCHAR(50), Email VARCHAR(255), GroupID INT,
  GroupName VARCHAR(255), Status VARCHAR(50), ErrorCode VARCHAR(1000));

INSERT IGNORE INTO ManagementUnit (ManagementUnitID, Code, Name) VALUES (1, 'DV01', 'Đơn vị chính');
INSERT IGNORE INTO Department (DepartmentID, ManagementUnitID, Code, Name) VALUES (1, 1, 'PB01', 'Ban quản trị');
INSERT IGNORE INTO Role (RoleID, RoleName) VALUES (1, 'Quản trị hệ thống');
INSERT IGNORE INTO RolePermission (RoleID, Type) VALUES
  (1,'navBarItemHistory'),(1,'navBarItemBackupData'),(1,'navBarItemDepartment'),(1,'navBarItemCustommer'),
  (1,'navBarItemEmail'),(1,'navBarItemSMS'),(1,'navBarItemUser'),(1,'navBarItemRestoreData'),
  (1,'navBarItemRole'),(1,'navBarItemUnit'),(1,'navBarItemListCus'),(1,'navBarItemCreateEmail'),
  (1,'navBarItemCreateSMS'),(1,'navBarItemEmailList'),(1,'navBarItemServiceList'),(1,'navBarItemConfig');
-- Password of admin: 'admin', stored as Crypto (Rijndael, KEY_CRYPTO) gives it.
INSERT IGNORE INTO Users (ID, DepartmentID, RoleID, UserName, Password, FullName, CreatedAt, IsAdmin)
  VALUES (1, 1, 1, 'admin', 'wfv5h0Aw3WIV39K7Y9Tx+g==', 'Quản trị hệ thống', NOW(), 1);
