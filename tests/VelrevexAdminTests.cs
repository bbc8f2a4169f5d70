/*
 * Works the velrevex back office through Browser sessions: login, logout and the shell's menu
 * links, the login log, the search box, the template editor, channels, classes and news. Changes
 * are checked on the public site with Site, which fetches each page in a new browser. FindInList
 * walks the postback pager until a record's unique name appears, and Key reads ids from the table
 * row that holds that name. Eventually retries checks that depend on the host noticing a changed
 * file. The template test rewrites the home page file and restores its bytes in finally.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Enterprise.Tests.HostFixture;
using static Enterprise.Tests.VelrevexLogin;

namespace Enterprise.Tests;

// 002_velrevex back office, part one (issue 7): login, shell, log, search, template, channels, classes, news.
[Collection("host")]
public class VelrevexAdminTests
{
	readonly HostFixture host;
	public VelrevexAdminTests(HostFixture host) { this.host = host; }

	const string Admin = "/velrevex/Admin/";

	/// <summary>
	/// A new browser on each call, so public pages are fetched without the back-office login
	/// cookie.
	/// </summary>
	string Site(string path) => host.Browser().Get("/velrevex/" + path);


	/// <summary>
	/// Runs the check up to 40 times with a 250 ms sleep after each failure, about 10 seconds in
	/// all. Returns false if the check never passed.
	/// </summary>
	static bool Eventually(Func<bool> check)
	{
		for (int i = 0; i < 40; i++, Thread.Sleep(250))
			if (check()) return true;
		return false;
	}

	// Opens a paged list and moves through its pager until the text shows up.
	static string FindInList(Browser b, string page, string text)
	{
		b.Get(Admin + page);
		// The pager posts back with event target haha and the page number as its argument. The
		// loop asks for page 2, then 3 and so on while the text is missing and the page still
		// offers the next number. The assert after the loop then fails if the text was never
		// found.
		for (int p = 2; !b.Body.Contains(text) && b.Body.Contains("__doPostBack(&#39;haha&#39;,&#39;" + p + "&#39;)"); p++)
			b.PostBack("__EVENTTARGET", "haha", "__EVENTARGUMENT", p.ToString());
		Assert.Contains(text, b.Body);
		return b.Body;
	}

	/// <summary>
	/// Finds the first table row whose content holds rowText without crossing a closing tr, and
	/// returns the number after page.aspx?key= within that row. The result is empty when there is
	/// no such row or link.
	/// </summary>
	static string Key(string body, string page, string key, string rowText)
	{
		var row = Regex.Match(body, "<tr>((?:(?!</tr>).)*" + Regex.Escape(rowText) + "(?:(?!</tr>).)*)</tr>", RegexOptions.Singleline).Groups[1].Value;
		return Regex.Match(row, page + ".aspx\\?" + key + "=(\\d+)").Groups[1].Value;
	}

	[Fact]
	public void LoginOpensTheBackOfficeWrongPasswordStaysLogoutEndsIt()
	{
		var b = host.Browser();
		// An anonymous request for a back-office page ends on the login page.
		b.Get(Admin + "Admin_ListNews.aspx");
		Assert.EndsWith("/Admin/Admin_Login.aspx", b.Location.AbsolutePath);
		b.PostBack("Textbox1", VelrevexLogin.Name, "password", "wrong", "Submit.x", "5", "Submit.y", "5");
		Assert.EndsWith("/Admin/Admin_Login.aspx", b.Location.AbsolutePath);
		Assert.Contains("name=\"Textbox1\"", b.Body);

		VelrevexLogin.LogIn(b);
		// Once logged in, the shell must link every section, including the vote, guestbook and
		// backup pages one folder up.
		foreach (var page in new[] { "Admin_AddNews.aspx", "Admin_ListChannel.aspx", "Admin_AddPhoto.aspx", "Admin_ListUser.aspx",
			"Admin_ADD_gontel_gg.aspx", "admin_listpl.aspx", "../votelist.aspx", "../voteedit.aspx?voteid=", "../guestbook_list.aspx", "../backup.aspx" })
			Assert.Contains("href=\"" + page, b.Body);

		// Logout sends the browser to the public home page, and the next back-office request is
		// sent back to login.
		b.Get(Admin + "Admin_logout.aspx");
		Assert.EndsWith("/velrevex/default.aspx", b.Location.AbsolutePath);
		b.Get(Admin + "Admin_index.aspx");
		Assert.EndsWith("/Admin/Admin_Login.aspx", b.Location.AbsolutePath);
	}

	[Fact]
	public void LoginLogShowsEachLogin()
	{
		const string line = "使用合法用户名:" + VelrevexLogin.Name + "登陆成功";
		var b = LoggedIn(host);
		// Counts how many times this login line appears before one more login. At least the login
		// just made must already be there.
		int before = Regex.Matches(b.Get(Admin + "admin_log.aspx"), line).Count;
		Assert.True(before >= 1, b.Body);
		// A second login, made in another browser, must add one more line.
		LoggedIn(host);
		// the page caches the log until the file changes; the host sees the change a moment later
		Assert.True(Eventually(() => Regex.Matches(b.Get(Admin + "admin_log.aspx"), line).Count > before), b.Body);
	}

	[Fact]
	public void SearchBoxFindsNewsByTitleOrContentAndRefusesBadKeywords()
	{
		var b = LoggedIn(host);
		// The search box is a control named Search, so its fields carry the Search$ prefix on the
		// shell page. A title search for 世界博览会 lands on admin_search.aspx.
		b.PostBack("Search$key_word", "世界博览会", "Search$search_type", "0", "Search$Button1", "搜索新闻");
		Assert.EndsWith("/Admin/admin_search.aspx", b.Location.AbsolutePath);
		Assert.Contains("国际新闻：世界博览会开幕", b.Body);
		Assert.DoesNotContain("国内新闻第2条", b.Body);

		// the results page has the box too: search the content
		b.Submit("key_word", "今日开幕", "search_type", "1", "Button1", "搜索新闻");
		// Type 1 searches content. The answer must link article 12 but not article 1; the closing
		// quote in the pattern keeps 12 from matching.
		Assert.Contains("search_type=1", b.Location.Query);
		Assert.Contains("Admin_EditNews.aspx?ArticleID=12\"", b.Body);
		Assert.DoesNotContain("ArticleID=1\"", b.Body);

		b.Get(Admin + "Admin_index.aspx");
		// A keyword with a comma is refused on the page it was posted from, with the message in a
		// span.
		b.PostBack("Search$key_word", "a,b", "Search$search_type", "0", "Search$Button1", "搜索新闻");
		Assert.EndsWith("/Admin/Admin_index.aspx", b.Location.AbsolutePath);
		Assert.Contains("关键字不能含有%或,</span>", b.Body);
		// On a results page opened for keyword x, posting a keyword with a space leaves the query
		// still carrying keyword=x.
		b.Get(Admin + "admin_search.aspx?keyword=x&search_type=0");
		b.Submit("key_word", "a b", "Button1", "搜索新闻");
		Assert.Contains("keyword=x&", b.Location.Query);
	}

	[Fact]
	public void TemplateEditorLoadsAndSavesTheHomePage()
	{
		var file = Path.Combine(HostFixture.Root, "002_velrevex/src/default.aspx");
		// The file's original bytes are written back in finally, whatever the asserts do.
		var original = File.ReadAllBytes(file);
		try
		{
			var b = LoggedIn(host);
			b.Get(Admin + "velrevex001.aspx");
			// The first button loads the template, and the Editor1 field then holds the home
			// page's source, directive included.
			b.Submit("Button1", "获取模板");
			Assert.Equal("获取成功", Alert(b.Body));
			var text = Browser.FormFields(b.Body).Single(f => f.Key == "Editor1").Value;
			Assert.Contains("Inherits=\"velrevex._default\"", text);

			// A unique HTML comment appended to the template cannot be seen on the rendered page
			// but can be found in its source.
			var mark = Unique("<!-- template ") + " -->";
			b.Submit("Editor1", text + mark, "Button2", "保存模板");
			Assert.Contains("alert('更新成功');location.href='velrevex001.aspx'", b.Body);
			var home = host.Browser();
			// the host recompiles the page once it sees the file change
			Assert.True(Eventually(() => home.Get("/velrevex/default.aspx").Contains(mark)), home.Body);
			Assert.Equal(HttpStatusCode.OK, home.Status);
		}
		finally { File.WriteAllBytes(file, original); }
	}

	[Fact]
	public void ChannelsAddListEditDeleteShowOnTheChannelBar()
	{
		var b = LoggedIn(host);
		var name = Unique("频道");
		// The same fields are posted twice. The second time the name already exists and must be
		// refused.
		string[] add = { "ChannelName", name, "ReadMe", "说明", "OpenType", "0", "ModuleType", "1", "Button1", "添加频道" };
		b.Get(Admin + "Admin_AddChannel.aspx");
		Assert.Equal("频道成功添加", Alert(b.Submit(add)));
		b.Get(Admin + "Admin_AddChannel.aspx");
		Assert.Equal("此频道已存在", Alert(b.Submit(add)));
		Assert.Contains(name, Site("default.aspx"));

		// The new channel may sit on a later page of the list, so FindInList pages through to it.
		var list = FindInList(b, "Admin_ListChannel.aspx", name);
		Assert.Single(Regex.Matches(list, name));
		// The edit and delete links in the channel's own row must carry the same id.
		var id = Key(list, "Admin_EditChannel", "ChannelID", name);
		Assert.Equal(id, Key(list, "Admin_DeleteChannel", "ChannelID", name));

		var renamed = Unique("改名");
		b.Get(Admin + "Admin_EditChannel.aspx?ChannelID=" + id);
		Assert.Contains("value=\"" + name + "\"", b.Body);
		Assert.Equal("频道修改成功", Alert(b.Submit("ChannelName", renamed, "Button1", "修改频道")));
		var home = Site("default.aspx");
		Assert.Contains(renamed, home);
		Assert.DoesNotContain(name, home);

		Assert.Equal("删除成功", Alert(b.Get(Admin + "Admin_DeleteChannel.aspx?ChannelID=" + id)));
		Assert.DoesNotContain(renamed, Site("default.aspx"));
	}

	// Adds a class under channel 14 (下载资讯: opens in the same window, 信息) and returns the page.
	static string AddClass(Browser b, string name)
	{
		// The channel is chosen again only when the browser is off the add page. A second AddClass
		// call in a row therefore posts from the answer page that the first add returned.
		if (!b.Location.AbsolutePath.EndsWith("Admin_AddClass.aspx"))
		{
			b.Get(Admin + "Admin_AddClass.aspx");
			b.Submit("__EVENTTARGET", "ChannelID", "ChannelID", "14");
			// After channel 14 is chosen, the parent list must offer option 2.
			Assert.Contains("<option value=\"2\">一级栏目</option>", b.Body);
		}
		b.Submit("ClassName", name, "ReadMe", "r", "Submit", "添加栏目");
		Assert.Equal("栏目成功添加", Alert(b.Body));
		return b.Body;
	}

	[Fact]
	public void ClassesAddListEditDeleteShowOnTheChannelsClassLinks()
	{
		var b = LoggedIn(host);
		var name = Unique("栏目");
		b.Get(Admin + "Admin_AddClass.aspx");
		// Adding before a channel is chosen must be refused.
		Assert.Equal("请先选择频道和父栏目", Alert(b.Submit("ClassName", name, "Submit", "添加栏目")));
		// channel 13 is the first in the list, after 请选择频道
		b.Submit("__EVENTTARGET", "ChannelID", "ChannelID", "13");
		Assert.Contains("<span id=\"ModuleType\">信息</span>", b.Body);
		AddClass(b, name);
		// The same name posted again from the answer page must be refused.
		Assert.Equal("此栏目已存在", Alert(b.Submit("ClassName", name, "Submit", "添加栏目")));
		var links = Site("ListChannel.aspx?id=13");
		// The class id comes from the channel's public page, where each class link carries
		// id=13&classID=.
		var id = Regex.Match(links, "ListClass.aspx\\?id=13&classID=(\\d+)'>" + name + "<").Groups[1].Value;
		Assert.NotEqual("", id);

		var list = FindInList(b, "Admin_ListClass.aspx", name);
		Assert.Single(Regex.Matches(list, name));
		// The id from the public link must match both the edit link and the delete link in the
		// class's admin row.
		Assert.Equal(id, Key(list, "Admin_EditClass", "ClassID", name));
		Assert.Equal(id, Key(list, "Admin_DeleteClass", "ClassID", name));

		var renamed = Unique("改名栏目");
		b.Get(Admin + "Admin_EditClass.aspx?ClassID=" + id);
		Assert.Equal("栏目修改成功", Alert(b.Submit("ClassName", renamed, "Submit", "修改栏目")));
		links = Site("ListChannel.aspx?id=13");
		Assert.Contains(">" + renamed + "<", links);
		Assert.DoesNotContain(name, links);

		Assert.Equal("栏目成功删除", Alert(b.Get(Admin + "Admin_DeleteClass.aspx?ClassID=" + id)));
		Assert.DoesNotContain(renamed, Site("ListChannel.aspx?id=13"));
	}

	[Fact]
	public void SecondClassAddedInARowKeepsTheChannelsTypes()
	{
		var b = LoggedIn(host);
		string first = Unique("一"), second = Unique("二");
		// The second add posts from the page the first add returned. Its edit page must still show
		// channel 14's open type and module type.
		AddClass(b, first);
		AddClass(b, second);
		var id = Regex.Match(Site("ListChannel.aspx?id=14"), "classID=(\\d+)'>" + second + "<").Groups[1].Value;
		b.Get(Admin + "Admin_EditClass.aspx?ClassID=" + id);
		Assert.Contains("<span id=\"OpenType\">原窗口打开</span>", b.Body);
		Assert.Contains("<span id=\"ModuleType\">信息</span>", b.Body);
	}

	[Fact]
	public void NewsAddWithPictureListEditDeleteShowOnTheSite()
	{
		var b = LoggedIn(host);
		var title = Unique("新闻标题");
		b.Get(Admin + "Admin_AddNews.aspx");
		// Adding before a channel is chosen must be refused.
		Assert.Equal("请先选择频道和栏目", Alert(b.Submit("Title", title, "Button1", "添加新闻")));
		// channel 13 is the first in the list, after 请选择频道
		b.Submit("__EVENTTARGET", "ChannelID", "ChannelID", "13");
		Assert.Contains("<option value=\"5\">ASP.NET</option>", b.Body);
		var picture = Unique("pic") + ".gif";
		// ParentID 5 is posted with the upload so the chosen class stays selected. The page then
		// shows the picture from uploadpic, and a separate browser checks that the file is served.
		b.Upload("File1", picture, "ParentID", "5", "Button2", "上传图片");
		Assert.Contains("src=\"uploadpic/" + picture + "\"", b.Body);
		Assert.Equal(HttpStatusCode.OK, host.Browser().Client.GetAsync(host.Url(Admin + "uploadpic/" + picture)).Result.StatusCode);

		// RadioButtonList1 to 3 are set to 1, 0 and 1. The edit page must return these values
		// after the update further down.
		string[] fields = { "ParentID", "5", "Title", title, "Intro", "简介", "Author", "作者甲", "MY_Email", "a@b.cn", "CopyFrom", "本站",
			"MY_Site", "http://www.example.com/", "Inputer", "admin", "MY_QQ", "12345", "RadioButtonList1", "1", "RadioButtonList2", "0",
			"RadioButtonList3", "1", "txthot", "7", "Editor1", "<p>新闻正文 body</p>", "Button1", "添加新闻" };
		Assert.Equal("新闻成功添加", Alert(b.Submit(fields)));
		// After the add, TextBox1 still holds the uploaded picture's name.
		Assert.Equal(picture, Browser.FormFields(b.Body).Single(f => f.Key == "TextBox1").Value);
		// Posting the same fields again must be refused.
		Assert.Equal("此信息已添加过", Alert(b.Submit(fields)));

		// Searching for the unique title must list it once, and give the same id as the edit and
		// delete links on the news list.
		var found = b.Get(Admin + "admin_search.aspx?keyword=" + Uri.EscapeDataString(title) + "&search_type=0");
		Assert.Single(Regex.Matches(found, title));
		var id = Key(found, "Admin_EditNews", "ArticleID", title);
		var list = b.Get(Admin + "Admin_ListNews.aspx");
		Assert.Equal(id, Key(list, "Admin_EditNews", "ArticleID", title));
		Assert.Equal(id, Key(list, "Admin_DeleteNews", "ArticleID", title));
		Assert.Contains(title, Site("ListClass.aspx?id=13&classID=5"));
		var view = Site("NewsView.aspx?ID=" + id);
		Assert.Contains(title, view);
		Assert.Contains("<p>新闻正文 body</p>", view);
		// Label6 shows the adding date in year/month/day form.
		Assert.Contains("<span id=\"Label6\">" + DateTime.Now.ToString("yyyy/M/d") + "</span>", view);

		var renamed = Unique("改过的标题");
		b.Get(Admin + "Admin_EditNews.aspx?ArticleID=" + id);
		Assert.Contains("value=\"" + title + "\"", b.Body);
		Assert.Equal("信息成功更新", Alert(b.Submit("Title", renamed, "Editor1", "<p>改过的正文</p>", "Button1", "修改新闻")));
		view = Site("NewsView.aspx?ID=" + id);
		Assert.Contains(renamed, view);
		Assert.Contains("改过的正文", view);
		var flags = Browser.FormFields(b.Get(Admin + "Admin_EditNews.aspx?ArticleID=" + id));
		// Each flag list must still post the value set when the news was added.
		Assert.Equal(new[] { "1", "0", "1" }, new[] { "RadioButtonList1", "RadioButtonList2", "RadioButtonList3" }.Select(n => flags.Single(f => f.Key == n).Value));
		// a picture chosen from a folder is saved by its name alone
		b.Upload("File1", "pics/" + picture, "Button2", "上传图片");
		Assert.Equal(picture, Browser.FormFields(b.Body).Single(f => f.Key == "TextBox1").Value);
		// The news edit page's save button has its own text, so it is passed to HotAddsTen.
		VelrevexAdmin2Tests.HotAddsTen(b, "Admin_EditNews.aspx?ArticleID=" + id, "修改新闻");

		Assert.Equal("删除成功", Alert(b.Get(Admin + "Admin_DeleteNews.aspx?ArticleID=" + id)));
		Assert.DoesNotContain(renamed, Site("ListClass.aspx?id=13&classID=5"));
		Assert.DoesNotContain(renamed, b.Get(Admin + "admin_search.aspx?keyword=" + Uri.EscapeDataString(renamed) + "&search_type=0"));
	}

	[Fact]
	public void NewsListPagerMoves()
	{
		var b = LoggedIn(host);
		// Collects the article ids on page 1 to compare with page 2.
		var first = Regex.Matches(b.Get(Admin + "Admin_ListNews.aspx"), "Admin_EditNews.aspx\\?ArticleID=(\\d+)");
		b.PostBack("__EVENTTARGET", "haha", "__EVENTARGUMENT", "2");
		Assert.Contains("当前为第<font color=\"red\"><b>2</b>", b.Body);
		var second = Regex.Matches(b.Body, "Admin_EditNews.aspx\\?ArticleID=(\\d+)");
		Assert.NotEmpty(second);
		// Page 2's first id must be smaller than page 1's last id, so the pager moved on down the
		// ids.
		Assert.True(int.Parse(second[0].Groups[1].Value) < int.Parse(first[first.Count - 1].Groups[1].Value));
	}

	[Fact]
	public void UserGreetingTraceAndStartPageOpenWhenLoggedIn()
	{
		var guest = host.Browser();
		// Without a login, the greeting page sends the browser to the login page.
		guest.Get(Admin + "admin_user.aspx?username=admin");
		Assert.EndsWith("/Admin/Admin_Login.aspx", guest.Location.AbsolutePath);

		var b = LoggedIn(host);
		Assert.Contains("<span id=\"Label2\">" + VelrevexLogin.Name + "</span>", b.Get(Admin + "admin_user.aspx?username=" + VelrevexLogin.Name));
		// the page decodes the name once more, then shows it as text
		var name = Uri.EscapeDataString(Uri.EscapeDataString("<b>x</b>"));
		// Escaped twice, <b>x</b> becomes %253Cb%253Ex…; query decoding leaves %3Cb%3Ex…, and the
		// page's own decoding gives <b>x</b>. Label2 must show that result encoded.
		Assert.Contains("<span id=\"Label2\">&lt;b&gt;x&lt;/b&gt;</span>", b.Get(Admin + "admin_user.aspx?username=" + name));
		Assert.Contains("系统跟踪", b.Get(Admin + "admin_trace.aspx"));
		// The start page must open with a 200 status for the logged-in browser.
		Assert.Contains("欢迎使用后台管理系统", b.Get(Admin + "Admin_EditC.aspx"));
		Assert.Equal(HttpStatusCode.OK, b.Status);
	}
}
