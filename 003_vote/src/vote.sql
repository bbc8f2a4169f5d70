-- vote.Mdb (polls), as SQLite: made by the OleDb stand-in when the file is missing.
CREATE TABLE vote (
	voteid    INTEGER PRIMARY KEY AUTOINCREMENT,
	vote      TEXT NOT NULL DEFAULT '',     -- options joined with '|'
	votenum   TEXT NOT NULL DEFAULT '',     -- counts joined with '|', one per option
	votetype  INT NOT NULL DEFAULT 0,       -- 0 single choice, 1 multiple choice
	votetitle TEXT NOT NULL DEFAULT '',
	iscmd     BOOLEAN NOT NULL DEFAULT 0    -- recommended: index.aspx shows the newest one
);
-- index.aspx reads the newest recommended poll without a check.
INSERT INTO vote (vote, votenum, votetype, votetitle, iscmd) VALUES ('很好|一般|不好', '3|2|1', 0, '你觉得本站怎么样？', 1);
