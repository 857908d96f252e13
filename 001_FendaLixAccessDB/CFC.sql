-- CFC.mdb: the FileCourier database, in SQLite's words (the OleDb stand-in in stubs/OleDb opens it).
-- The build makes out/CFC.mdb from this file when it is missing: sqlite3 out/CFC.mdb < CFC.sql
-- Column types give the .NET types Jet gave: INT/INTEGER Int32, SMALLINT Int16, DOUBLE Double,
-- CURRENCY Decimal, BIT Boolean (stored 1/0), DATETIME DateTime (stored as "yyyy-MM-dd HH:mm:ss" text,
-- local time, so comparisons with Now() order them), TEXT String. Defaults stand wherever an INSERT
-- leaves out a column that a reader reads without a DBNull check.

CREATE TABLE tblValidFileTicketState (
	FileTicketState_ID TEXT PRIMARY KEY,
	Description TEXT
);

CREATE TABLE tblApplicationInstance (
	ApplicationInstance_ID INTEGER PRIMARY KEY AUTOINCREMENT,
	ValidApplication_ID TEXT,
	Process_ID INT,
	Thread_ID INT,
	ThreadName TEXT,
	CreateDateTime DATETIME DEFAULT (datetime('now', 'localtime'))
);

CREATE TABLE tblCustomer (
	Customer_ID TEXT PRIMARY KEY,
	AccountBalance CURRENCY DEFAULT 0,
	CreateDateTime DATETIME DEFAULT (datetime('now', 'localtime')),
	CreateInstance_ID INT DEFAULT 0,
	UpdateDateTime DATETIME DEFAULT (datetime('now', 'localtime')),
	UpdateInstance_ID INT DEFAULT 0
);

CREATE TABLE tblFileCourier (
	FileCourier_ID TEXT PRIMARY KEY,
	Customer_ID TEXT DEFAULT '',
	CourierServer TEXT DEFAULT '',
	TicketHolderScript TEXT DEFAULT '',
	BrowserPanelScript TEXT DEFAULT '',
	EmailSubject TEXT DEFAULT '',
	EmailBody TEXT DEFAULT '',
	EmailAttachment TEXT DEFAULT '',
	ChangeClientDateTime DATETIME DEFAULT (datetime('now', 'localtime')),
	ChangeClientEnabled BIT DEFAULT 0,
	CreateDateTime DATETIME DEFAULT (datetime('now', 'localtime')),
	CreateInstance_ID INT DEFAULT 0,
	UpdateDateTime DATETIME DEFAULT (datetime('now', 'localtime')),
	UpdateInstance_ID INT DEFAULT 0
);

-- tblUserPref holds no row until a program first loads it; tblUserPref's constructor then inserts
-- FileCourier_ID and the instance IDs and reads the defaults below (FileStorageDir NOTSET tells the
-- wizard that FileCourier has not stored its attachment folder yet).
CREATE TABLE tblUserPref (
	FileCourier_ID TEXT PRIMARY KEY,
	FileStorageDir TEXT DEFAULT 'NOTSET',
	FirstName TEXT DEFAULT '',
	LastName TEXT DEFAULT '',
	Email TEXT DEFAULT '',
	AccountPwd TEXT DEFAULT '',
	MaxSimDownloads INT DEFAULT 8,
	W_DefaultOptions BIT DEFAULT 0,
	W_FirstName TEXT DEFAULT '',
	W_LastName TEXT DEFAULT '',
	W_LastPath TEXT DEFAULT '',
	W_MaskPassword BIT DEFAULT 0,
	MenuText TEXT DEFAULT '',
	MenuURL TEXT DEFAULT '',
	CreateDateTime DATETIME DEFAULT (datetime('now', 'localtime')),
	CreateInstance_ID INT DEFAULT 0,
	UpdateDateTime DATETIME DEFAULT (datetime('now', 'localtime')),
	UpdateInstance_ID INT DEFAULT 0
);

-- File_ID and FileTicket_ID are random keys drawn by the code; a duplicate is retried.
CREATE TABLE tblFile (
	File_ID INT PRIMARY KEY,
	NameExt TEXT,
	SavedName TEXT,
	OriginalName TEXT,
	FileType TEXT,
	DateLastModified DATETIME,
	FileSize DOUBLE,
	CheckSum SMALLINT,
	CreateDateTime DATETIME,
	CreateInstance_ID INT,
	UpdateDateTime DATETIME,
	UpdateInstance_ID INT
);

CREATE TABLE tblFileTicket (
	FileTicket_ID INT PRIMARY KEY,
	Description TEXT,
	File_ID INT,
	DownloadsStarted INT DEFAULT 0,
	DownloadsCompleted INT DEFAULT 0,
	MaxDownloads INT,
	DownloadPassword TEXT,
	PasswordMask BIT,
	InvalidPwdCount INT DEFAULT 0,
	InvalidPwdDateTime DATETIME,
	ExpiryDateTime DATETIME,
	FirstName TEXT,
	LastName TEXT,
	DownloadArg TEXT DEFAULT '',
	DownloadLink TEXT DEFAULT '',
	FileTicketState_ID TEXT DEFAULT 'READY',
	FTHolderSign BIT DEFAULT 0,
	FTHolderPay BIT DEFAULT 0,
	CreateDateTime DATETIME,
	CreateInstance_ID INT,
	UpdateDateTime DATETIME,
	UpdateInstance_ID INT
);

CREATE TABLE tblDownload (
	Download_ID INTEGER PRIMARY KEY AUTOINCREMENT,
	DownloadState_ID TEXT,
	FileTicket_ID INT,
	TicketHolder_ID INT,
	InvalidPasswords INT DEFAULT 0,
	BlocksSent INT DEFAULT 0,
	BytesSent INT DEFAULT 0,
	CreateDateTime DATETIME,
	CreateInstance_ID INT,
	UpdateDateTime DATETIME,
	UpdateInstance_ID INT
);

INSERT INTO tblValidFileTicketState (FileTicketState_ID, Description) VALUES
	('READY', 'Ready'),
	('CANCELED', 'Canceled'),
	('EXPIRED', 'Expired'),
	('MAXSENT', 'Maximum transfers sent'),
	('PWLOCKED', 'Locked after invalid passwords');

-- Customer '0': no account yet (tblCustomer's constructor needs its one row).
INSERT INTO tblCustomer (Customer_ID, AccountBalance) VALUES ('0', 0);

-- FileCourier_ID is stored encrypted (Common.Crypto, Rijndael, key text "System" as tblFileCourier
-- derives it); this is the encryption of "0", an unregistered FileCourier.
INSERT INTO tblFileCourier (FileCourier_ID, Customer_ID, CourierServer, TicketHolderScript,
	BrowserPanelScript, EmailSubject, EmailBody, EmailAttachment, ChangeClientEnabled) VALUES (
	'664c59310cb445be501c996f21becadb',
	'0',
	'http://localhost:8088/',
	'FC/TicketHolder.aspx?FT=',
	'http://localhost:8088/FC/BrowserPanel.aspx?',
	'FileTicket from !FIRSTNAME! !LASTNAME!: !DESCRIPTION!',
	'!FIRSTNAME! !LASTNAME! has sent you the file !FILENAME! (!DESCRIPTION!).

Fetch it with this FileTicket:
!FILETICKET!

FileTicket !FILETICKET_ID!, made !CREATEDATETIME!, valid until !EXPIRYDATETIME!.',
	'<html><head><title>FileTicket !FILETICKET_ID!</title></head><body>
<p>!FIRSTNAME! !LASTNAME! has sent you the file !FILENAME! (!DESCRIPTION!).</p>
<p><a href="!FILETICKET!">!FILETICKET!</a></p>
<p>FileTicket !FILETICKET_ID!, made !CREATEDATETIME!, valid until !EXPIRYDATETIME!.</p>
</body></html>',
	0);
