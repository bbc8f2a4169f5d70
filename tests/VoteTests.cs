/*
 * Drives the poll site and its back office over HTTP with Browser objects taken from the shared
 * host fixture, and checks each returned page by matching its HTML with regular expressions. LogIn
 * fills the login form with the code read from the page, and Admin wraps it with a check that the
 * back office was reached. CreatePoll and Edit post the poll forms, and FindPoll walks the paged
 * poll list to turn a title back into an id. Most tests chain these helpers: create a poll, mark
 * it recommended so index.aspx shows it, then vote or view its results. Titles come from Unique,
 * and FindPoll's first match is taken as the poll the test just made.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Enterprise.Tests.HostFixture;

namespace Enterprise.Tests;

// 003_vote: the poll site and its back office, through the running host as a browser uses them.
[Collection("host")]
public class VoteTests
{
	/// <summary>
	/// The fixture shared by the "host" collection; tests ask it for browsers and for service URLs.
	/// </summary>
	readonly HostFixture host;
	public VoteTests(HostFixture host) { this.host = host; }

	/// <summary>
	/// Finds a link whose text is exactly linkText and whose href calls __doPostBack with an empty
	/// second argument, and returns its first argument, the event target. The quotes appear
	/// HTML-encoded as &amp;#39;, so the pattern matches them literally. A failed match yields an
	/// empty Groups[1].Value, so callers get "" when no such link exists.
	/// </summary>
	static string PostBackTarget(string html, string linkText) =>
		Regex.Match(html, @"__doPostBack\(&#39;([^&]+)&#39;,&#39;&#39;\)"">" + Regex.Escape(linkText) + "</a>").Groups[1].Value;

	// Logs in through login.aspx (the code shown on the page is typed back) and returns the page reached.
	static string LogIn(Browser b, string name, string password, string code = null)
	{
		b.Get("/vote/login.aspx");
		// With no code given, the digits shown in the Login1_Label1 span are sent back; a test
		// passes its own code, such as "0", to send a wrong one.
		code ??= Regex.Match(b.Body, @"id=""Login1_Label1"">(\d+)<").Groups[1].Value;
		return b.PostBack("Login1$UserName", name, "Login1$APassword", password, "Login1$Crnd", code, "Login1$SubMit", "登录");
	}

	Browser Admin()
	{
		var b = host.Browser();
		LogIn(b, "admin", "admin");
		// A failed login stops the calling test here rather than at some later page.
		Assert.EndsWith("/vote/admin/admin.aspx", b.Location.AbsolutePath);
		return b;
	}

	// Creates a poll on savevote.aspx and returns its id, found in the (paged) poll list.
	static int CreatePoll(Browser b, string title, string options, int type)
	{
		b.Get("/vote/savevote.aspx");
		// votetype 0 gives a single-choice poll with radio buttons and 1 a multiple-choice poll
		// with checkboxes; options go one per line, separated by CRLF.
		b.PostBack("txttitle", title, "vote", options, "votetype", type.ToString(), "Button1", "提交");
		Assert.Contains("投票添加成功", b.Body);
		return FindPoll(b, title);
	}

	static int FindPoll(Browser b, string title)
	{
		b.Get("/vote/votelist.aspx");
		// Page 1 is already loaded by the GET, so the search starts by looking for the pager link
		// labelled "2". If the title is on page 3, page 1 misses, target "2" is posted, that page
		// misses, target "3" is posted and the row is found. A missing pager link returns 0,
		// meaning the title is on no page.
		for (int page = 2; ; page++)
		{
			// The id cell must be immediately followed by a cell holding exactly the title.
			var row = Regex.Match(b.Body, @"<td>(\d+)</td><td>" + Regex.Escape(title) + "</td>");
			if (row.Success) return int.Parse(row.Groups[1].Value);
			var next = PostBackTarget(b.Body, page.ToString());
			if (next == "") return 0;
			b.PostBack("__EVENTTARGET", next);
		}
	}

	static void Edit(Browser b, int id, string title, string options, bool recommended)
	{
		b.Get("/vote/voteedit.aspx?voteid=" + id);
		// RadioButtonList1 "1" marks the poll recommended; the options field is txtvote here but
		// vote on savevote.aspx.
		b.PostBack("txttitle", title, "txtvote", options, "RadioButtonList1", recommended ? "1" : "0", "Button1", "保存");
	}

	// A new recommended poll, so that index.aspx shows it.
	(Browser, int) OnIndex(string title, string options, int type)
	{
		// The returned browser is still logged in as admin, so the test can go on to vote or view
		// results.
		var b = Admin();
		int id = CreatePoll(b, title, options, type);
		Edit(b, id, title, options, true);
		return (b, id);
	}

	/// <summary>
	/// Reads the number in the cell right after the option's link in the results table. It returns
	/// "" if the option is absent, so assertions compare strings such as "1".
	/// </summary>
	static string Count(string result, string option) =>
		Regex.Match(result, ">" + Regex.Escape(option) + @"</a></td><td>(\d+)</td>").Groups[1].Value;

	[Fact]
	public void IndexShowsTheRecommendedPollWithItsTotal()
	{
		string title = Unique("单选");
		var (b, _) = OnIndex(title, "甲\r\n乙", 0);
		b.Get("/vote/index.aspx");
		Assert.Contains(">" + title + "<", b.Body);
		Assert.Contains("type=\"radio\" name=\"radio1\" value=\"甲\"", b.Body);
		Assert.Contains("type=\"radio\" name=\"radio1\" value=\"乙\"", b.Body);
		// label1 shows the total votes of the recommended poll, which starts at 0 for a new poll.
		Assert.Contains("<span id=\"label1\">0</span>", b.Body);
		// the total counts single-choice votes too
		b.PostBack("radio1", "乙", "Button1", "投票");
		b.Get("/vote/index.aspx");
		Assert.Contains("<span id=\"label1\">1</span>", b.Body);
	}

	[Fact]
	public void SingleChoiceVoteCountsTheChosenOption()
	{
		var (b, id) = OnIndex(Unique("单选"), "甲\r\n乙\r\n丙", 0);
		b.Get("/vote/index.aspx");
		b.PostBack("radio1", "乙", "Button1", "投票");
		// The redirect to this poll's results page shows that index.aspx offered the poll just
		// recommended.
		Assert.EndsWith("/vote/voteview.aspx?voteid=" + id, b.Location.PathAndQuery);
		Assert.Equal(("0", "1", "0"), (Count(b.Body, "甲"), Count(b.Body, "乙"), Count(b.Body, "丙")));
	}

	[Fact]
	public void MultipleChoiceVoteCountsEveryTickedOption()
	{
		var (b, id) = OnIndex(Unique("多选"), "红\r\n绿\r\n蓝", 1);
		b.Get("/vote/index.aspx");
		// Checkbox names are check1$ plus the zero-based option index, so 蓝, the third option, is
		// check1$2.
		Assert.Contains("type=\"checkbox\" name=\"check1$2\" value=\"蓝\"", b.Body);
		b.PostBack("check1$0", "红", "check1$2", "蓝", "Button1", "投票");
		Assert.EndsWith("/vote/voteview.aspx?voteid=" + id, b.Location.PathAndQuery);
		Assert.Equal(("1", "0", "1"), (Count(b.Body, "红"), Count(b.Body, "绿"), Count(b.Body, "蓝")));
		b.Get("/vote/index.aspx");
		// Two ticks on one ballot raise the total by 2, so the total counts ticked options, not
		// ballots.
		Assert.Contains("<span id=\"label1\">2</span>", b.Body);
	}

	[Fact]
	public void ResultsButtonAndSliceLinkShowTheSamePollWithTheSliceMarked()
	{
		string title = Unique("结果");
		var (b, id) = OnIndex(title, "是\r\n否", 0);
		b.Get("/vote/index.aspx");
		b.PostBack("Button2", "查看结果");
		Assert.EndsWith("/vote/voteview.aspx?voteid=" + id, b.Location.PathAndQuery);
		Assert.Contains("<caption>" + title + "</caption>", b.Body);
		// one point per option, not the 50 array slots
		Assert.Equal(2, Regex.Matches(b.Body, "<tr").Count);
		Assert.DoesNotContain("exploded", b.Body);
		// The title attribute "否: 0 人投票" picks the second option's link; HtmlDecode turns &amp;
		// back into & before comparing.
		var link = WebUtility.HtmlDecode(Regex.Match(b.Body, @"<a href=""([^""]+)"" title=""否: 0 人投票"">").Groups[1].Value);
		// pointIndex is the zero-based index of the option, so 否 is 1.
		Assert.Equal("voteview.aspx?voteid=" + id + "&pointIndex=1", link);
		b.Get("/vote/" + link);
		Assert.Equal(HttpStatusCode.OK, b.Status);
		Assert.Contains("<caption>" + title + "</caption>", b.Body);
		// Only the selected option's row carries the exploded class.
		Assert.Matches("<tr class=\"exploded\"><td><a [^>]*>否</a>", b.Body);
		Assert.Single(Regex.Matches(b.Body, "exploded"));
	}

	[Fact]
	public void HomePageListsAnnouncementsAndGgShowsOne()
	{
		var b = host.Browser();
		b.Get("/vote/default.aspx");
		// Announcement 1 and its author admin are expected to exist before any test adds
		// announcements.
		Assert.Contains("<a href='gg.aspx?id=1' target=_blank>投票系统开通</a>", b.Body);
		b.Get("/vote/gg.aspx?id=1");
		Assert.Contains("<title>投票系统开通</title>", b.Body);
		Assert.Contains("欢迎参加本站的投票。", b.Body);
		Assert.Contains("<span id=\"Label3\">admin</span>", b.Body);
	}

	[Fact]
	public void LoginOpensTheBackOffice()
	{
		var b = Admin();
		// The links are relative to admin/admin.aspx, so poll pages are reached with ../.
		foreach (var job in new[] { "../savevote.aspx", "../votelist.aspx", "Admin_AddGonGao.aspx", "Admin_ListGonGao.aspx", "UserReg.aspx" })
			Assert.Contains("href=\"" + job + "\"", b.Body);
	}

	[Fact]
	public void LoginRefusesAWrongPasswordAndAWrongCode()
	{
		var b = host.Browser();
		LogIn(b, "admin", "wrong");
		Assert.Contains("alert('登录失败')", b.Body);
		// the code of a failed try is spent: sent again, even with the right password, it leads back to the login page
		b.Submit("Login1$APassword", "admin", "Login1$SubMit", "登录");
		// EndsWith compares case-sensitively, so the capital L tells this redirect apart from the
		// lowercase login.aspx used elsewhere.
		Assert.EndsWith("/vote/Login.aspx", b.Location.AbsolutePath);
		LogIn(b, "admin", "admin", "0");
		Assert.EndsWith("/vote/Login.aspx", b.Location.AbsolutePath);
		Assert.Contains("Login1$UserName", b.Body);
		// a login page kept open past its session leads back to a new one, whatever code it sends
		foreach (var code in new[] { "1234", "" })
		{
			var gone = host.Browser();
			(gone.Body, gone.Location) = (b.Body, b.Location);
			gone.Submit("Login1$UserName", "admin", "Login1$APassword", "admin", "Login1$Crnd", code, "Login1$SubMit", "登录");
			Assert.Equal((HttpStatusCode.OK, "/vote/Login.aspx"), (gone.Status, gone.Location.AbsolutePath));
		}
		b.Get("/vote/admin/admin.aspx");
		// No login in this test succeeded, so the back office still sends b to the login page.
		Assert.EndsWith("/vote/login.aspx", b.Location.AbsolutePath);
	}

	[Fact]
	public void BackOfficePagesWithoutLoginGoToTheLoginPage()
	{
		var b = host.Browser();
		foreach (var page in new[] { "admin/admin.aspx", "votelist.aspx", "savevote.aspx", "voteedit.aspx?voteid=1", "admin/Admin_AddGonGao.aspx", "admin/Admin_ListGonGao.aspx", "admin/Admin_EditGonGao.aspx?ID=1", "admin/UserReg.aspx" })
		{
			b.Get("/vote/" + page);
			// The message names the page that failed to redirect.
			Assert.True(b.Location.AbsolutePath == "/vote/login.aspx", page + " -> " + b.Location);
		}
		// a poll form posted without the login saves nothing
		var admin = Admin();
		string title = Unique("旧"), other = Unique("新");
		int id = CreatePoll(admin, title, "a\r\nb", 0);
		foreach (var page in new[] { "voteedit.aspx?voteid=" + id, "savevote.aspx" })
		{
			admin.Get("/vote/" + page);
			(b.Body, b.Location) = (admin.Body, admin.Location);
			b.Submit("txttitle", other, "vote", "x\r\ny", "votetype", "0", "Button1", "x");
		}
		Assert.Equal(id, FindPoll(admin, title));
		// The old title still maps to the same id, and FindPoll returns 0 for the new one, so
		// neither form saved anything.
		Assert.Equal(0, FindPoll(admin, other));
	}

	[Fact]
	public void RegisteredUserCanLogIn()
	{
		var b = Admin();
		string name = Unique("user");
		b.Get("/vote/admin/UserReg.aspx");
		b.PostBack("UserReg1$UserName", name, "UserReg1$APassword", "pw1", "UserReg1$CPassword", "pw2", "UserReg1$SubMit", "注册");
		Assert.Contains("alert('确认密码不正确！')", b.Body);
		b.Get("/vote/admin/UserReg.aspx");
		b.PostBack("UserReg1$UserName", name, "UserReg1$APassword", "pw1", "UserReg1$CPassword", "pw1", "UserReg1$SubMit", "注册");
		Assert.Contains("alert('用户注册成功！')", b.Body);
		b.Get("/vote/admin/UserReg.aspx");
		// The uppercased name is still refused, so the duplicate check ignores letter case.
		b.PostBack("UserReg1$UserName", name.ToUpper(), "UserReg1$APassword", "x", "UserReg1$CPassword", "x", "UserReg1$SubMit", "注册");
		Assert.Contains("alert('此用户名已被注册！')", b.Body);
		LogIn(b, name, "pw1");
		Assert.EndsWith("/vote/admin/admin.aspx", b.Location.AbsolutePath);
	}

	[Fact]
	public void CreatedPollIsListedAndBackLeadsToThePollPage()
	{
		var b = Admin();
		string title = Unique("新投票");
		b.Get("/vote/savevote.aspx");
		// Empty lines and the trailing newline are dropped, so the poll gets exactly the options 一
		// and 二.
		b.PostBack("txttitle", title, "vote", "一\r\n\r\n二\r\n", "votetype", "1", "Button1", "提交");
		Assert.Contains("投票添加成功", b.Body);
		b.PostBack("Button2", "返回");
		Assert.Equal(HttpStatusCode.OK, b.Status);
		Assert.EndsWith("/vote/index.aspx", b.Location.AbsolutePath);
		int id = FindPoll(b, title);
		Assert.True(id > 0);
		b.Get("/vote/voteview.aspx?voteid=" + id);
		Assert.Equal(("0", "0"), (Count(b.Body, "一"), Count(b.Body, "二")));
	}

	[Fact]
	public void PollListPagesAndDeletes()
	{
		var b = Admin();
		string title = "";
		int Rows() => Regex.Matches(b.Body, "<a href=\"voteedit.aspx\\?voteid=").Count;
		// at least 11 polls, until the newest stands alone on the last page
		for (int i = 0; i < 11 || Rows() != 1; i++)
			CreatePoll(b, title = Unique("列表"), "是\r\n否", 0);
		b.Get("/vote/votelist.aspx");
		// Ten polls are shown per page.
		Assert.Equal(10, Rows());
		int id = FindPoll(b, title);
		var delete = Regex.Match(b.Body, "<td>" + id + "</td><td>" + title + @"</td><td><a onclick=""return confirm\(&#39;确认删除吗\?&#39;\);""[^>]*__doPostBack\(&#39;([^&]+)&#39;");
		Assert.True(delete.Success);
		b.PostBack("__EVENTTARGET", delete.Groups[1].Value);
		// the emptied last page gives way to the one before
		Assert.Equal(10, Rows());
		Assert.DoesNotContain(">" + title + "<", b.Body);
		Assert.Equal(0, FindPoll(b, title));
	}

	[Fact]
	public void EditedAndRecommendedPollIsOnIndexAndTakesVotes()
	{
		var b = Admin();
		int id = CreatePoll(b, Unique("旧"), "a\r\nb", 0);
		b.Get("/vote/voteedit.aspx?voteid=" + id);
		Assert.Contains("value=\"0\" checked=\"checked\"", b.Body);
		string title = Unique("新");
		// one option more than the poll had
		Edit(b, id, title, "甲\r\n乙\r\n丙\r\n", true);
		b.Get("/vote/index.aspx");
		Assert.Contains(">" + title + "<", b.Body);
		Assert.Equal(3, Regex.Matches(b.Body, "name=\"radio1\"").Count);
		b.PostBack("radio1", "丙", "Button1", "投票");
		Assert.Equal(("0", "0", "1"), (Count(b.Body, "甲"), Count(b.Body, "乙"), Count(b.Body, "丙")));
	}

	[Fact]
	public void AnnouncementsAreAddedListedEditedAndDeleted()
	{
		var b = Admin();
		string first = "", title = "";
		for (int i = 0; i < 11; i++)
		{
			b.Get("/vote/admin/Admin_AddGonGao.aspx");
			b.PostBack("Title", title = Unique("公告"), "zuozhe", "编辑部", "GonGao", "<b>内容" + i + "</b>", "Submit", "添加");
			Assert.Contains("alert('公告成功添加')", b.Body);
			if (i == 0) first = title;
		}
		b.Get("/vote/default.aspx");
		var link = Regex.Match(b.Body, "<a href='(gg.aspx\\?id=\\d+)' target=_blank>" + title + "</a>");
		Assert.True(link.Success);
		b.Get("/vote/" + link.Groups[1].Value);
		Assert.Contains("<b>内容10</b>", b.Body);

		b.Get("/vote/admin/Admin_ListGonGao.aspx");
		Assert.Contains(">" + first + "<", b.Body);
		Assert.DoesNotContain(">" + title + "<", b.Body);
		string id = Regex.Match(link.Groups[1].Value, @"\d+").Value;
		// The first page holds the oldest announcement but not the newest, so the loop follows
		// pager links, labelled 2, 3 and so on, until the newest appears.
		for (int page = 2; !b.Body.Contains(">" + title + "<"); page++)
			b.PostBack("__EVENTTARGET", PostBackTarget(b.Body, page.ToString()));
		Assert.Contains("href=\"Admin_EditGonGao.aspx?ID=" + id + "\"", b.Body);

		b.Get("/vote/admin/Admin_EditGonGao.aspx?ID=" + id);
		Assert.Contains("value=\"编辑部\"", b.Body);
		string edited = Unique("改");
		// The edit form shows the stored add time, today's date in yyyy/M/d form.
		Assert.Contains("value=\"" + DateTime.Now.ToString("yyyy/M/d") + "\"", b.Body);
		b.PostBack("Title", edited, "zuozhe", "作者乙", "Addtime", "2006/1/12", "GonGao", "新内容", "Submit", "保存");
		Assert.Contains("alert('公告成功更新')", b.Body);
		// gg.aspx is given ID here and id elsewhere; both forms reach the same announcement.
		b.Get("/vote/gg.aspx?ID=" + id);
		Assert.Contains("<span id=\"Label1\">" + edited + "</span>", b.Body);
		Assert.Contains("新内容", b.Body);
		Assert.Contains("作者乙", b.Body);
		Assert.Contains("<span id=\"Label4\">2006/1/12</span>", b.Body);

		// A plain GET deletes the announcement, with no postback.
		b.Get("/vote/admin/Admin_DeleteGonGao.aspx?ID=" + id);
		Assert.Contains("alert('删除成功')", b.Body);
		b.Get("/vote/default.aspx");
		Assert.DoesNotContain(edited, b.Body);
		Assert.Contains(">" + first + "<", b.Body);
	}

	[Fact]
	public void ServiceAnswersHelloWorld()
	{
		// The SOAP call is made through the helper that ChatTests also uses.
		var (status, body) = ChatTests.CallService(host.Url("/vote/Service1.asmx"), "HelloWorld");
		Assert.Equal(HttpStatusCode.OK, status);
		Assert.Contains("<string xmlns=\"http://tempuri.org/\">Hello World</string>", body);
	}
}
