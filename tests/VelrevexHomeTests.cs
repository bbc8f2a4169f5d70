using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests;

// 002_velrevex: the home page, its poll, the news lists, articles and announcements, through the
// running host, from the seed rows of 002_velrevex/src/DataBase/DataBase.sql and src/vote.sql.
[Collection("host")]
public class VelrevexHomeTests
{
	readonly HostFixture host;
	public VelrevexHomeTests(HostFixture host) { this.host = host; }

	Browser Open(string path)
	{
		var b = host.Browser();
		b.Get("/velrevex/" + path);
		Assert.Equal(HttpStatusCode.OK, b.Status);
		return b;
	}

	static string Span(string body, string id) =>
		WebUtility.HtmlDecode(Regex.Match(body, "<span id=\"" + id + "\">(.*?)</span>", RegexOptions.Singleline).Groups[1].Value);

	// The home-page box that starts with the given heading.
	static string Box(string body, string heading) =>
		Regex.Match(body, "<b>" + heading + "</b><br>(.*?)</td>", RegexOptions.Singleline).Groups[1].Value;

	// Votes per option, as voteview.aspx shows them in each point's tool tip ("option: n 人投票").
	static Dictionary<string, int> Counts(string body)
	{
		var counts = new Dictionary<string, int>();
		foreach (Match m in Regex.Matches(body, "title=\"([^\"]+): (\\d+) 人投票\""))
			counts[WebUtility.HtmlDecode(m.Groups[1].Value)] = int.Parse(m.Groups[2].Value);
		return counts;
	}

	// The results of the home page's current poll, through its 查看 button.
	Dictionary<string, int> Results()
	{
		var b = Open("default.aspx");
		b.PostBack("Button2", "查看");
		Assert.Contains("/velrevex/voteview.aspx", b.Location.AbsolutePath);
		return Counts(b.Body);
	}

	[Fact]
	public void HomePageShowsTitleChannelBarsBoxesLinksCopyrightAndPoll()
	{
		Assert.Equal("utf-8", host.Charset);
		var body = Open("default.aspx").Body;
		var title = Regex.Match(body, "<title>(.*?)</title>").Groups[1].Value;
		Assert.Equal("飞扬门户网", title);
		// channel bars, one per kind of channel
		Assert.Contains("<a href='ListChannel.aspx?id=29'>新闻中心</a>", body);
		Assert.Contains("<a href='listChanelPic.aspx?id=31'>图片新闻</a>", body);
		Assert.Contains("<a href='listChanelSoft.aspx?id=32'>软件下载</a>", body);
		Assert.Contains("<a href='listChanelPhoto.aspx?id=33'>精彩相册</a>", body);
		Assert.Contains("<a href='listChanelMovie.aspx?id=34'>电影欣赏</a>", body);
		// the newest announcement scrolls; the announcement list links each one
		Assert.Matches("<marquee[^>]*><img src='img/laba.gif'></img> <a href='gg.aspx\\?id=2' target=_blank><p>春节期间本站照常更新。</p></a></marquee>", body);
		Assert.Contains("<a href='gg.aspx?id=1' target=_blank>网站开通公告</a>", body);
		// the 8 newest, the recommended, the hot (hits >= 10) and the 7 newest picture articles
		Assert.Equal(8, Regex.Matches(Box(body, "最新更新"), "<img src='img/icon4.gif'></img> <a href='NewsView.aspx\\?id=\\d+'").Count);
		Assert.Contains("<a href='NewsView.aspx?id=19' target=_blank>黄山风光</a>", Box(body, "推荐文章"));
		Assert.Matches("热门文章</b><br>\\s*<img src='img/icon2.gif'></img> <a href='NewsView.aspx\\?id=15' target=_blank>ASP.NET 数据绑定详解</a>", body);
		Assert.Equal(7, Regex.Matches(body, "<a href='NewsView.aspx\\?id=\\d+' target=\"_blank\"><img src='Admin/uploadpic/[^']+'").Count);
		// the channel boxes 29, 30, 13 and 14 (the last with its dates)
		Assert.Contains("<a href='NewsView.aspx?id=11' target=_blank>国内新闻第11条</a>", body);
		Assert.Contains("<a href='NewsView.aspx?id=13' target=_blank>PHP 入门教程</a>", body);
		Assert.Contains("<a href='NewsView.aspx?id=16' target=_blank>C# 语言基础</a>", body);
		Assert.Contains("<a href='NewsView.aspx?id=18' target=_blank>下载资讯：常用工具推荐</a>", body);
		Assert.Contains("2024/3/6<br>", body);
		// latest comments, friend links (names and logos), copyright
		Assert.Contains("<img src='img/face1.gif'></img>：<a href='#'>文章写得很好，支持！</a>（姓名：小明，评论时间：2024/1/6 12:00:00）", body);
		Assert.Contains("<a href='http://www.sohu.com/' target=\"_blank\" title='搜狐网首页'>搜狐网</a>", body);
		Assert.Contains("<img src=\"img/logo.gif\" width=88 height=31>", body);
		Assert.Contains("版权所有 © 飞扬门户网", body);
		// the current poll: title, options, total votes, buttons
		Assert.Equal("您喜欢本站的哪些栏目？（可多选）", Span(body, "lbltitle"));
		Assert.Contains("name=\"check1$3\" value=\"电影\"", body);
		Assert.Matches("^\\d+$", Span(body, "label1"));
		Assert.Contains("name=\"Button1\" value=\"投票\"", body);
	}

	[Fact]
	public void SingleChoiceVoteOnTheHomePageCountsTheChosenOption()
	{
		// The home page shows the newest recommended poll (multiple choice, id 2): take its
		// recommendation away in the back office so that the single-choice poll 1 is shown.
		var admin = host.Browser();
		VelrevexLogin.LogIn(admin);
		VelrevexPollGuestbookTests.Recommend(admin, 2, false);
		try
		{
			var before = Results();
			var b = Open("default.aspx");
			Assert.Equal("您对本站的改版满意吗？", Span(b.Body, "lbltitle"));
			Assert.Contains("name=\"radio1\" value=\"比较满意\"", b.Body);
			b.PostBack("radio1", "比较满意", "Button1", "投票");
			Assert.Equal("/velrevex/voteview.aspx?voteid=1", b.Location.PathAndQuery);
			var after = Counts(b.Body);
			Assert.Equal(before["比较满意"] + 1, after["比较满意"]);
			Assert.Equal(before["非常满意"], after["非常满意"]);
			Assert.Equal(before["不满意"], after["不满意"]);
		}
		finally
		{
			VelrevexPollGuestbookTests.Recommend(admin, 2, true);
		}
	}

	[Fact]
	public void MultipleChoiceVoteCountsEveryTickedOptionAndOnlyThose()
	{
		// The code read the ASP.NET 1.x names "check1:i" == "on"; Mono posts "check1$i" with the text.
		var before = Results();
		var b = Open("default.aspx");
		Assert.Contains("name=\"check1$0\" value=\"新闻\"", b.Body);
		b.PostBack("check1$0", "新闻", "check1$2", "软件", "Button1", "投票");
		Assert.Equal("/velrevex/voteview.aspx?voteid=2", b.Location.PathAndQuery);
		var after = Counts(b.Body);
		Assert.Equal(before["新闻"] + 1, after["新闻"]);
		Assert.Equal(before["图片"], after["图片"]);
		Assert.Equal(before["软件"] + 1, after["软件"]);
		Assert.Equal(before["电影"], after["电影"]);
	}

	[Fact]
	public void ChannelAndClassListsPageThroughTheirArticlesWithClassLinks()
	{
		var b = Open("ListChannel.aspx?ID=29");
		Assert.Contains("<a class=Na href='ListChannel.aspx?id=29'>栏目首页</a>", b.Body);
		Assert.Contains("<a class=Na href='ListClass.aspx?id=29&classID=3'>国内新闻</a>", b.Body);
		Assert.Equal(10, Regex.Matches(b.Body, "<a href='NewsView.aspx\\?id=\\d+' target=\"_blank\">").Count);
		Assert.Contains("国际新闻：世界博览会开幕", b.Body);
		Assert.DoesNotContain("欢迎访问飞扬门户网", b.Body);
		var footer = Regex.Match(b.Body, "<hr>\\s*<div align=\"center\">.*?</div>", RegexOptions.Singleline).Value;
		int pages = int.Parse(Regex.Match(b.Body, "共有<font color=\"blue\"><b>(\\d+)</b></font>页").Groups[1].Value);
		Assert.True(pages >= 2);

		// the pager posts back to its last page, which holds the oldest article
		b.PostBack("__EVENTTARGET", "haha", "__EVENTARGUMENT", pages.ToString());
		Assert.Contains("当前为第<font color=\"red\"><b>" + pages + "</b></font>页", b.Body);
		Assert.Contains("<a href='NewsView.aspx?id=1' target=\"_blank\">欢迎访问飞扬门户网</a>", b.Body);
		Assert.DoesNotContain("国际新闻：世界博览会开幕", b.Body);
		// the footer and the site name are read on the postback too (they were blank)
		Assert.Contains(footer, b.Body);
		Assert.Contains("<b>飞扬门户网</b>", b.Body);

		b = Open("ListClass.aspx?ID=29&classID=4");
		Assert.Contains("<a class=Na href='ListClass.aspx?id=29&classID=4'>国际新闻</a>", b.Body);
		Assert.Contains("<a href='NewsView.aspx?id=12' target=\"_blank\">国际新闻：世界博览会开幕</a>", b.Body);
		Assert.DoesNotContain("国内新闻第11条", b.Body);
	}

	[Fact]
	public void LatestCommentsShowTheirTextAsWritten()
	{
		var admin = VelrevexLogin.LoggedIn(host);
		var name = HostFixture.Unique("<b>评</b>");
		admin.Get("/velrevex/Admin/Admin_Addpl.aspx");
		admin.Submit("Title", name, "zuozhe", DateTime.Now.ToString("yyyy/M/d"), "face", "1", "Editor1", "<b>好</b>", "Submit", "添加");
		Assert.Contains("<a href='#'>&lt;b&gt;好&lt;/b&gt;</a>（姓名：" + WebUtility.HtmlEncode(name) + "，", Open("default.aspx").Body);
	}

	[Fact]
	public void NewsBarLeavesOutMovieChannels()
	{
		// The news bar selected channels that are neither pictures, software nor photos: the movie
		// channel was listed as news too, leading to an empty article list.
		var body = Open("default.aspx").Body;
		Assert.DoesNotContain("ListChannel.aspx?id=34", body);
	}

	[Fact]
	public void ArticleShowsItsFieldsAndCountsEachView()
	{
		var b = Open("NewsView.aspx?id=1");
		Assert.Contains("<title>欢迎访问飞扬门户网</title>", b.Body);
		Assert.Equal("欢迎访问飞扬门户网", Span(b.Body, "Label2"));
		Assert.Equal("本站原创", Span(b.Body, "Label3"));
		Assert.Equal("张三", Span(b.Body, "Label4"));
		Assert.Equal("2024/1/5", Span(b.Body, "Label6"));
		Assert.Equal("2024/4/12", Span(Open("NewsView.aspx?id=30").Body, "Label6"));
		Assert.Contains("<span id=\"Label7\"><p>本站正式开通，欢迎各位朋友访问。</p></span>", b.Body);
		int hits = int.Parse(Span(b.Body, "Label8"));
		b.Get("/velrevex/NewsView.aspx?id=1");
		Assert.Equal(hits + 1, int.Parse(Span(b.Body, "Label8")));
	}

	[Fact]
	public void EveryPictureThePagesShowExists()
	{
		foreach (var page in new[] { "default.aspx", "guestbook.aspx", "listChanelSoft.aspx?ID=32", "MovieView.aspx?ID=1" })
		{
			var b = Open(page);
			foreach (Match m in Regex.Matches(b.Body, "<img src=[\"']([^\"']+)[\"']"))
				Assert.Equal(HttpStatusCode.OK, b.Client.GetAsync(host.Url("/velrevex/" + m.Groups[1].Value)).Result.StatusCode);
		}
	}

	[Fact]
	public void AnnouncementShowsTitleBodyAuthorAndDate()
	{
		var b = Open("gg.aspx?id=1");
		Assert.Contains("<title>网站开通公告</title>", b.Body);
		Assert.Equal("网站开通公告", Span(b.Body, "Label1"));
		Assert.Contains("<span id=\"Label2\"><p>飞扬门户网今天正式开通。</p></span>", b.Body);
		Assert.Equal("管理员", Span(b.Body, "Label3"));
		Assert.Equal("2024/1/5", Span(b.Body, "Label4"));
	}
}
