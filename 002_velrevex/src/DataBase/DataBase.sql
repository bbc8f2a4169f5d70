-- 002_velrevex : file <app>/DataBase/DataBase.mdb   (Web.config dbPath = "~/DataBase/DataBase.mdb")
-- Also opened through the hard-coded paths "DataBase/DataBase.mdb" (root pages) and
-- "../DataBase/DataBase.mdb" / "../DataBase/DataBase.Mdb" (Admin/ pages).
-- Type conventions (Mono.Data.Sqlite maps the DECLARED type): INTEGER PRIMARY KEY -> Int64 (AutoNumber),
-- INT -> Int32 (Jet Long), BOOLEAN -> Boolean (Jet Yes/No, store 0/1 never -1), TEXT -> String.
-- Date-like columns are TEXT on purpose: the code writes culture-formatted strings and reads them
-- back with .ToString().Substring(0,n); a DATETIME column holding such text throws FormatException
-- in Mono.Data.Sqlite on read and on DataAdapter.Fill.

CREATE TABLE Config (
  ID           INTEGER PRIMARY KEY AUTOINCREMENT,
  WebName      TEXT COLLATE NOCASE,          -- Admin_AddSystemBase: where WebName=?
  WebUrl       TEXT,
  WebLogo      TEXT,
  WebEmail     TEXT,
  CAddress     TEXT,
  CTel         TEXT,
  CQQ          TEXT,
  Webcopyright TEXT,                         -- also written as WebCopyRight (same column)
  Cjj          TEXT                          -- memo, HTML from CuteEditor
);

CREATE TABLE Admin (
  ID        INTEGER PRIMARY KEY AUTOINCREMENT,
  AdminName TEXT NOT NULL COLLATE NOCASE,
  Password  TEXT NOT NULL DEFAULT '' COLLATE NOCASE,  -- PLAIN text, compared in SQL; read via GetString(2)
  UserName  TEXT,
  Purview   INT,                             -- 1 系统管理员, 2 普通管理员, 3 文字编辑员, 0 none
  QQ        TEXT,
  MSN       TEXT,
  SEX       TEXT,
  Tel       TEXT,
  Address   TEXT
);

CREATE TABLE Channel (
  ChannelID   INTEGER PRIMARY KEY AUTOINCREMENT,
  ChannelName TEXT NOT NULL DEFAULT '' COLLATE NOCASE,  -- (string) cast in header*.ascx
  ReadMe      TEXT,
  OpenType    INT,                           -- "0" = same window, else new window
  ModuleType  INT,                           -- "1" info, "2" download, else product
  ispic       BOOLEAN NOT NULL DEFAULT 0,
  issoft      BOOLEAN NOT NULL DEFAULT 0,
  isphoto     BOOLEAN NOT NULL DEFAULT 0,
  ismovie     BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE Class (
  ClassID    INTEGER PRIMARY KEY AUTOINCREMENT,
  ChannelID  INT NOT NULL DEFAULT 0,         -- 0 = entry offered as "parent" in Admin_AddClass
  ClassName  TEXT COLLATE NOCASE,
  ParentID   INT NOT NULL DEFAULT 0,         -- Admin_Add{News,Movie,Soft,Photo} list only ParentID=2
  ReadMe     TEXT,                           -- spelled Readme in the INSERT
  OpenType   INT,
  ModuleType INT
);

CREATE TABLE Article (
  ArticleID  INTEGER PRIMARY KEY AUTOINCREMENT,
  ChannelID  INT NOT NULL DEFAULT 0,         -- inserted as quoted text '5': INT affinity converts it
  ClassID    INT NOT NULL DEFAULT 0,
  Title      TEXT COLLATE NOCASE,            -- where Title=?
  LinkUrl    TEXT NOT NULL DEFAULT '',       -- (string) cast, SY_Update.ascx.cs:53/68
  Content    TEXT,
  Intro      TEXT,
  Author     TEXT,
  MY_Email   TEXT,
  CopyFrom   TEXT,
  MY_Site    TEXT,
  Inputer    TEXT,
  MY_QQ      TEXT,
  Hits       INT NOT NULL DEFAULT 0,         -- Hits=Hits+1 (NewsView), Hits>=10 (hotnews)
  UpdateTime TEXT,                           -- Now.ToString().Substring(0,8); read Substring(0,8)
  iscmd      BOOLEAN NOT NULL DEFAULT 0,
  ishot      BOOLEAN NOT NULL DEFAULT 0,
  ispic      BOOLEAN NOT NULL DEFAULT 0,
  uploadpic  TEXT NOT NULL DEFAULT ''        -- (string) cast, Admin_AddNews.aspx.cs:185
);

CREATE TABLE movie (
  Movie_ID       INTEGER PRIMARY KEY AUTOINCREMENT,
  ChannelID      INT NOT NULL DEFAULT 0,
  ClassID        INT NOT NULL DEFAULT 0,
  Movie_Name     TEXT COLLATE NOCASE,
  Movie_Address  TEXT,
  Movie_zujiao   TEXT,
  Movie_daoyan   TEXT,
  Movie_one      TEXT,
  Movie_two      TEXT,
  Movie_download TEXT,
  Movie_language TEXT,
  Movie_loadpic  TEXT NOT NULL DEFAULT '',   -- (string) cast, Admin_AddMovie.aspx.cs:178
  Movie_Content  TEXT,
  iscmd          BOOLEAN NOT NULL DEFAULT 0,
  ishot          BOOLEAN NOT NULL DEFAULT 0,
  UpdateTime     TEXT,                       -- Now.ToString().Substring(0,10); read Substring(0,10)
  hits           INT NOT NULL DEFAULT 0      -- hits=hits+1 (MovieView)
);

CREATE TABLE soft (
  Soft_ID          INTEGER PRIMARY KEY AUTOINCREMENT,
  ChannelID        INT NOT NULL DEFAULT 0,
  ClassID          INT NOT NULL DEFAULT 0,
  Soft_Name        TEXT COLLATE NOCASE,
  Soft_WebSiteName TEXT,
  Soft_Mail        TEXT,
  Soft_WWW         TEXT,
  Soft_WWWtest     TEXT,
  Soft_uploadpic   TEXT NOT NULL DEFAULT '', -- (string) cast
  Soft_uploadsoft  TEXT NOT NULL DEFAULT '', -- (string) cast
  Soft_daxiao      TEXT,
  Soft_jianjie     TEXT,
  Soft_huanjin     TEXT,
  Soft_admin       TEXT,
  Soft_language    TEXT,
  Soft_pass        TEXT,
  Soft_star        INT NOT NULL DEFAULT 0,   -- img/Star{n}.gif
  Soft_jibie       TEXT,
  iscmd            BOOLEAN NOT NULL DEFAULT 0,
  ishot            BOOLEAN NOT NULL DEFAULT 0,
  UpdateTime       TEXT,                     -- Substring(0,10) both ways
  hits             INT NOT NULL DEFAULT 0    -- "Hits=Hits+1" (SoftView.cs:83), same column
);

-- photo has exactly the same columns as soft (including Soft_ID as key)
CREATE TABLE photo (
  Soft_ID          INTEGER PRIMARY KEY AUTOINCREMENT,
  ChannelID        INT NOT NULL DEFAULT 0,
  ClassID          INT NOT NULL DEFAULT 0,
  Soft_Name        TEXT COLLATE NOCASE,
  Soft_WebSiteName TEXT,
  Soft_Mail        TEXT,
  Soft_WWW         TEXT,
  Soft_WWWtest     TEXT,
  Soft_uploadpic   TEXT NOT NULL DEFAULT '',
  Soft_uploadsoft  TEXT NOT NULL DEFAULT '',
  Soft_daxiao      TEXT,
  Soft_jianjie     TEXT,
  Soft_huanjin     TEXT,
  Soft_admin       TEXT,
  Soft_language    TEXT,
  Soft_pass        TEXT,
  Soft_star        INT NOT NULL DEFAULT 0,
  Soft_jibie       TEXT,
  iscmd            BOOLEAN NOT NULL DEFAULT 0,
  ishot            BOOLEAN NOT NULL DEFAULT 0,
  UpdateTime       TEXT,
  hits             INT NOT NULL DEFAULT 0
);

CREATE TABLE GonGao (
  ID      INTEGER PRIMARY KEY AUTOINCREMENT,
  Title   TEXT,
  GonGao  TEXT,                              -- memo (HTML)
  zuozhe  TEXT,
  Addtime TEXT                               -- ToShortDateString(); read Substring(0,8)
);

CREATE TABLE linklei (
  id   INTEGER PRIMARY KEY AUTOINCREMENT,
  name TEXT
);

CREATE TABLE link (
  linkid   INTEGER PRIMARY KEY AUTOINCREMENT,
  id       INT NOT NULL DEFAULT 0,           -- linklei.id; read with (int) cast (Admin_EditLink.aspx.cs:76)
  sitename TEXT,
  name     TEXT,                             -- copy of linklei.name
  dizhi    TEXT,                             -- site URL
  logo     TEXT,                             -- 88x31 logo URL
  jianjie  TEXT
);

CREATE TABLE pl (
  plid      INTEGER PRIMARY KEY AUTOINCREMENT,
  plname    TEXT,
  plcontent TEXT,
  pltime    TEXT,                            -- Now.ToString().Substring(0,8); read Substring(0,8)
  plface    INT NOT NULL DEFAULT 1           -- (int) cast, newsPL.ascx.cs:36
);

-- ---------------- seed rows ----------------
-- Dates are written as the code writes them under the part's culture (zh-CN: 2024/1/5 9:03:04).
-- Pictures and logos name the blank placeholders Admin/uploadpic/blank.gif,
-- Admin/loadmoviepic/blank.gif and img/logo.gif.
-- Every page reads "Config where ID=1".
INSERT INTO Config (ID,WebName,WebUrl,WebLogo,WebEmail,CAddress,CTel,CQQ,Webcopyright,Cjj)
VALUES (1,'飞扬门户网','http://127.0.0.1/velrevex/','img/logo.gif','webmaster@velrevex.example','北京市海淀区中关村大街1号','010-12345678','10001','版权所有 © 飞扬门户网','<p>飞扬门户网是一个综合信息门户。</p>');
-- Admin_Login compares AdminName and Password as typed (plain text): admin / admin
INSERT INTO Admin (ID,AdminName,Password,UserName,Purview,QQ,MSN,SEX,Tel,Address)
VALUES (1,'admin','admin','管理员',1,'10001','admin@velrevex.example','男','010-12345678','北京');

-- ChannelIDs 13, 14, 29 and 30 are fixed in ListProcedu, DownSoft, ListNews and ListPHP (home-page boxes).
INSERT INTO Channel (ChannelID,ChannelName,ReadMe,OpenType,ModuleType,ispic,issoft,isphoto,ismovie) VALUES
 (13,'程序设计','编程技术文章',0,1,0,0,0,0),
 (14,'下载资讯','软件下载资讯',0,1,0,0,0,0),
 (29,'新闻中心','国内国际新闻',0,1,0,0,0,0),
 (30,'PHP技术','PHP 教程与资源',0,1,0,0,0,0),
 (31,'图片新闻','图片文章',0,1,1,0,0,0),
 (32,'软件下载','常用软件',0,2,0,1,0,0),
 (33,'精彩相册','相册',0,3,0,0,1,0),
 (34,'电影欣赏','在线电影',0,3,0,0,0,1);
-- Class 2 (ChannelID 0) is the parent Admin_AddClass offers; the add-forms list classes with ParentID=2.
INSERT INTO Class (ClassID,ChannelID,ClassName,ParentID,ReadMe,OpenType,ModuleType) VALUES
 (2,0,'一级栏目',0,'',0,1),
 (3,29,'国内新闻',2,'',0,1),
 (4,29,'国际新闻',2,'',0,1),
 (5,13,'ASP.NET',2,'',0,1),
 (6,14,'软件资讯',2,'',0,1),
 (7,30,'PHP入门',2,'',0,1),
 (8,31,'风景图片',2,'',0,1),
 (9,32,'工具软件',2,'',0,2),
 (10,33,'风景相册',2,'',0,3),
 (11,34,'动作片',2,'',0,3);

-- Articles: 12 in channel 29 (11 of them in class 3, so both lists have a second page of 10),
-- two in each of the other news channels (one with an external LinkUrl), two picture articles.
INSERT INTO Article (ArticleID,ChannelID,ClassID,Title,LinkUrl,Content,Intro,Author,MY_Email,CopyFrom,MY_Site,Inputer,MY_QQ,Hits,UpdateTime,iscmd,ishot,ispic,uploadpic) VALUES
 (1,29,3,'欢迎访问飞扬门户网','','<p>本站正式开通，欢迎各位朋友访问。</p>','','张三','','本站原创','','admin','',25,'2024/1/5 9:03:04',1,1,0,''),
 (2,29,3,'国内新闻第2条','','<p>国内新闻第2条的内容。</p>','','李四','','新华网','','admin','',0,'2024/1/6 10:00:00',0,0,0,''),
 (3,29,3,'国内新闻第3条','','<p>国内新闻第3条的内容。</p>','','李四','','新华网','','admin','',0,'2024/1/7 10:00:00',0,0,0,''),
 (4,29,3,'国内新闻第4条','','<p>国内新闻第4条的内容。</p>','','李四','','新华网','','admin','',0,'2024/1/8 10:00:00',0,0,0,''),
 (5,29,3,'国内新闻第5条','','<p>国内新闻第5条的内容。</p>','','李四','','新华网','','admin','',0,'2024/1/9 10:00:00',0,0,0,''),
 (6,29,3,'国内新闻第6条','','<p>国内新闻第6条的内容。</p>','','李四','','新华网','','admin','',0,'2024/2/1 10:00:00',0,0,0,''),
 (7,29,3,'国内新闻第7条','','<p>国内新闻第7条的内容。</p>','','李四','','新华网','','admin','',0,'2024/2/2 10:00:00',0,0,0,''),
 (8,29,3,'国内新闻第8条','','<p>国内新闻第8条的内容。</p>','','李四','','新华网','','admin','',0,'2024/2/3 10:00:00',0,0,0,''),
 (9,29,3,'国内新闻第9条','','<p>国内新闻第9条的内容。</p>','','李四','','新华网','','admin','',0,'2024/2/4 10:00:00',0,0,0,''),
 (10,29,3,'国内新闻第10条','','<p>国内新闻第10条的内容。</p>','','李四','','新华网','','admin','',0,'2024/2/5 10:00:00',0,0,0,''),
 (11,29,3,'国内新闻第11条','','<p>国内新闻第11条的内容。</p>','','李四','','新华网','','admin','',0,'2024/2/6 10:00:00',0,0,0,''),
 (12,29,4,'国际新闻：世界博览会开幕','','<p>世界博览会今日开幕。</p>','','王五','','路透社','','admin','',3,'2024/2/7 10:00:00',0,0,0,''),
 (13,30,7,'PHP 入门教程','','<p>第一个 PHP 程序。</p>','','赵六','','本站原创','','admin','',8,'2024/3/1 8:00:00',1,0,0,''),
 (14,30,7,'PHP 官方网站','http://www.php.net/','','','赵六','','','','admin','',0,'2024/3/2 8:00:00',0,0,0,''),
 (15,13,5,'ASP.NET 数据绑定详解','','<p>DataGrid 与 DataList 的数据绑定。</p>','','钱七','','CSDN','','admin','',12,'2024/3/3 8:00:00',1,1,0,''),
 (16,13,5,'C# 语言基础','','<p>C# 的类型与变量。</p>','','钱七','','CSDN','','admin','',3,'2024/3/4 8:00:00',0,1,0,''),
 (17,14,6,'下载资讯：新版播放器发布','','<p>新版播放器发布。</p>','','孙八','','天空下载','','admin','',0,'2024/3/5 8:00:00',0,0,0,''),
 (18,14,6,'下载资讯：常用工具推荐','','<p>十款常用工具。</p>','','孙八','','天空下载','','admin','',0,'2024/3/6 8:00:00',0,0,0,''),
 (19,31,8,'黄山风光','','<p>黄山云海。</p>','','周九','','本站原创','','admin','',5,'2024/3/7 8:00:00',1,0,1,'blank.gif'),
 (20,31,8,'西湖美景','','<p>西湖断桥。</p>','','周九','','本站原创','','admin','',2,'2024/3/8 8:00:00',0,0,1,'blank.gif');

INSERT INTO soft (Soft_ID,ChannelID,ClassID,Soft_Name,Soft_WebSiteName,Soft_Mail,Soft_WWW,Soft_WWWtest,Soft_uploadpic,Soft_uploadsoft,Soft_daxiao,Soft_jianjie,Soft_huanjin,Soft_admin,Soft_language,Soft_pass,Soft_star,Soft_jibie,iscmd,ishot,UpdateTime,hits) VALUES
 (1,32,9,'压缩工具 1.0','飞扬软件站','soft@velrevex.example','http://www.example.com/','http://www.example.com/demo','blank.gif','zip10.zip','1.2MB','<p>小巧的压缩工具。</p>','Win9x/NT/2000/XP','飞扬工作室','简体中文','velrevex',4,'免费软件',1,0,'2024/3/1 8:00:00',0),
 (2,32,9,'文本编辑器 2.0','飞扬软件站','soft@velrevex.example','http://www.example.com/','http://www.example.com/demo','blank.gif','edit20.zip','800KB','<p>好用的文本编辑器。</p>','Win2000/XP','飞扬工作室','简体中文','',3,'共享软件',0,1,'2024/3/2 8:00:00',5);
INSERT INTO photo (Soft_ID,ChannelID,ClassID,Soft_Name,Soft_WebSiteName,Soft_Mail,Soft_WWW,Soft_WWWtest,Soft_uploadpic,Soft_uploadsoft,Soft_daxiao,Soft_jianjie,Soft_huanjin,Soft_admin,Soft_language,Soft_pass,Soft_star,Soft_jibie,iscmd,ishot,UpdateTime,hits) VALUES
 (1,33,10,'长城秋色','','','','','blank.gif','blank.gif','300KB','<p>长城的秋天。</p>','','周九','','',3,'',0,0,'2024/3/1 8:00:00',0),
 (2,33,10,'漓江山水','','','','','blank.gif','blank.gif','280KB','<p>桂林漓江。</p>','','周九','','',4,'',0,0,'2024/3/2 8:00:00',0);
INSERT INTO movie (Movie_ID,ChannelID,ClassID,Movie_Name,Movie_Address,Movie_zujiao,Movie_daoyan,Movie_one,Movie_two,Movie_download,Movie_language,Movie_loadpic,Movie_Content,iscmd,ishot,UpdateTime,hits) VALUES
 (1,34,11,'英雄','大陆','李连杰 梁朝伟','张艺谋','movie/hero1.wmv','movie/hero2.wmv','movie/hero.rar','国语','blank.gif','<p>战国末期的故事。</p>',1,0,'2024/3/1 8:00:00',0),
 (2,34,11,'十面埋伏','大陆','刘德华 金城武','张艺谋','movie/hfod1.wmv','','movie/hfod.rar','国语','blank.gif','<p>唐朝的故事。</p>',0,1,'2024/3/2 8:00:00',0);

-- More pictures, photos and movies (16 each) and soft rows (11), so that their lists have a second
-- page (15 a page; the soft pager's 10). Picture 16's long title is cut by the templates.
WITH RECURSIVE n(i) AS (SELECT 3 UNION ALL SELECT i+1 FROM n WHERE i<16)
INSERT INTO Article (ChannelID,ClassID,Title,LinkUrl,Content,Author,CopyFrom,Inputer,Hits,UpdateTime,ispic,uploadpic)
SELECT 31,8,CASE WHEN i=16 THEN '中国名山大川风光摄影作品精选第十六辑' ELSE '风光图片'||i END,'','<p>风光图片。</p>','周九','本站原创','admin',0,'2024/4/'||i||' 8:00:00',1,'blank.gif' FROM n;
WITH RECURSIVE n(i) AS (SELECT 3 UNION ALL SELECT i+1 FROM n WHERE i<16)
INSERT INTO photo (ChannelID,ClassID,Soft_Name,Soft_uploadpic,Soft_uploadsoft,Soft_daxiao,Soft_admin,UpdateTime)
SELECT 33,10,'风景相册'||i,'blank.gif','blank.gif','200KB','周九','2024/4/'||i||' 8:00:00' FROM n;
WITH RECURSIVE n(i) AS (SELECT 3 UNION ALL SELECT i+1 FROM n WHERE i<16)
INSERT INTO movie (ChannelID,ClassID,Movie_Name,Movie_Address,Movie_zujiao,Movie_daoyan,Movie_one,Movie_two,Movie_download,Movie_language,Movie_loadpic,Movie_Content,UpdateTime)
SELECT 34,11,'动作电影'||i,'香港','成龙','吴宇森','movie/m'||i||'.wmv','','movie/m'||i||'.rar','粤语','blank.gif','<p>动作电影。</p>','2024/4/'||i||' 8:00:00' FROM n;
WITH RECURSIVE n(i) AS (SELECT 3 UNION ALL SELECT i+1 FROM n WHERE i<11)
INSERT INTO soft (ChannelID,ClassID,Soft_Name,Soft_uploadpic,Soft_uploadsoft,Soft_daxiao,Soft_admin,Soft_star,UpdateTime)
SELECT 32,9,'实用工具 '||i||'.0','blank.gif','tool'||i||'.zip','500KB','飞扬工作室',3,'2024/4/'||i||' 8:00:00' FROM n;

INSERT INTO GonGao (ID,Title,GonGao,zuozhe,Addtime) VALUES
 (1,'网站开通公告','<p>飞扬门户网今天正式开通。</p>','管理员','2024/1/5 9:03:04'),
 (2,'春节放假通知','<p>春节期间本站照常更新。</p>','管理员','2024/2/1 9:00:00');
INSERT INTO linklei (id,name) VALUES (1,'友情链接');
INSERT INTO link (linkid,id,sitename,name,dizhi,logo,jianjie) VALUES
 (1,1,'新浪网','友情链接','http://www.sina.com.cn/','img/logo.gif','新浪网首页'),
 (2,1,'搜狐网','友情链接','http://www.sohu.com/','img/logo.gif','搜狐网首页');
INSERT INTO pl (plid,plname,plcontent,pltime,plface) VALUES
 (1,'小明','文章写得很好，支持！','2024/1/6 12:00:00',1),
 (2,'小红','希望多更新一些 PHP 的教程。','2024/3/2 13:30:00',3);
