-- 002_velrevex : file <app>/DataBase/lyb.mdb   (Web.config lyb = "~/DataBase/lyb.mdb")
-- guestbook_list.aspx.cs also opens the hard-coded "DataBase/lyb.mdb" from the site root.
CREATE TABLE lyb (
  id           INTEGER PRIMARY KEY AUTOINCREMENT,
  zuti         TEXT,                 -- subject
  name         TEXT,
  lianxidizhi  TEXT,                 -- contact address
  dianhua      TEXT,                 -- phone
  qq           TEXT,
  mail         TEXT,
  www          TEXT,
  face         INT NOT NULL DEFAULT 1,   -- avatar number from Request.Form["face"]
  content      TEXT,
  Addtime      TEXT,                 -- DateTime.Now.ToString() (culture string)
  replycontent TEXT,
  replytime    TEXT                  -- free text from a TextBox
);
INSERT INTO lyb (id,zuti,name,lianxidizhi,dianhua,qq,mail,www,face,content,Addtime,replycontent,replytime)
VALUES (1,'网站建议','小明','北京','010-87654321','20002','xiaoming@velrevex.example','http://www.example.com/',2,'希望增加论坛功能。<br>谢谢！','2024/1/6 12:00:00','',''),
 (2,'问好','小红','','','','','',1,'网站不错。','2024/1/7 9:00:00','',''),
 (3,'提问','小刚','','','','','',3,'怎样下载软件？','2024/1/8 9:00:00','',''),
 (4,'报错','小丽','','','','','',4,'有一张图片打不开。','2024/1/9 9:00:00','',''),
 (5,'建议','小强','','','','','',5,'希望多放电影。','2024/1/10 9:00:00','',''),
 (6,'感谢','小芳','','','','','',6,'谢谢站长！','2024/1/11 9:00:00','','');
