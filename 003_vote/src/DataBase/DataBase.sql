-- DataBase.mdb (dbPath: back-office users and announcements), as SQLite: made by the OleDb
-- stand-in when the file is missing.
CREATE TABLE Admin (
	ID        INTEGER PRIMARY KEY AUTOINCREMENT,
	UserName  TEXT NOT NULL COLLATE NOCASE,
	APassword TEXT NOT NULL                 -- lower-case md5 hex of the password, characters 8-23
);
CREATE TABLE GonGao (
	ID      INTEGER PRIMARY KEY AUTOINCREMENT,
	Title   TEXT NOT NULL DEFAULT '',
	GonGao  TEXT NOT NULL DEFAULT '',       -- HTML body
	zuozhe  TEXT NOT NULL DEFAULT '',       -- author
	Addtime TEXT NOT NULL DEFAULT ''        -- date as the code writes it (text)
);
-- admin / admin
INSERT INTO Admin (UserName, APassword) VALUES ('admin', '7a57a5a743894a0e');
INSERT INTO GonGao (Title, GonGao, zuozhe, Addtime) VALUES ('投票系统开通', '欢迎参加本站的投票。', 'admin', '2005/03/08');
