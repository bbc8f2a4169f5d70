-- 002_velrevex : file <app>/vote.Mdb (exact case "vote.Mdb"), opened by default, vote, vote1, voteedit, votelist, voteview
CREATE TABLE vote (
  voteid    INTEGER PRIMARY KEY AUTOINCREMENT,
  vote      TEXT NOT NULL DEFAULT '',      -- options joined with '|'
  votenum   TEXT NOT NULL DEFAULT '',      -- counts joined with '|', one integer per option
  votetype  INT  NOT NULL DEFAULT 0,       -- 0 = single choice (radio), 1 = multiple (checkbox)
  votetitle TEXT,
  iscmd     BOOLEAN NOT NULL DEFAULT 0     -- recommended: the newest recommended poll is the current one
);
-- default.aspx, vote.aspx and vote1.ascx read the newest recommended poll without checking that
-- there is one: at least one row with iscmd=1 must exist.
INSERT INTO vote (voteid,vote,votenum,votetype,votetitle,iscmd) VALUES
 (1,'非常满意|比较满意|不满意','5|3|1',0,'您对本站的改版满意吗？',1),
 (2,'新闻|图片|软件|电影','2|1|4|3',1,'您喜欢本站的哪些栏目？（可多选）',1),
 (3,'是|否','0|0',0,'旧调查：您是第一次来本站吗？',0),
 (4,'是|否','0|0',0,'旧调查：您用过本站的下载吗？',0),
 (5,'是|否','0|0',0,'旧调查：您看过本站的电影吗？',0),
 (6,'是|否','0|0',0,'旧调查：您会推荐本站吗？',0);
