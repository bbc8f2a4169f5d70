/*
 * Exercises polls, the guestbook, database backup and restore, and the chat frame through the
 * running host. Counts reads each option's votes from the results page, and Recommend saves a poll
 * again exactly as its edit form shows it, changing only the recommended choice. Since the newest
 * recommended poll is the current one, the tests that change a recommendation put it back in a
 * finally block, so that the other tests in the "host" collection find poll 2 current again.
 * SentToLogin checks that an admin page, fetched without a login, ends on the back-office login
 * page.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests;

// 002_velrevex: polls, guestbook, database backup and the chat screen, through the running host.
[Collection("host")]
public class VelrevexPollGuestbookTests
{
	readonly HostFixture host;
	public VelrevexPollGuestbookTests(HostFixture host) { this.host = host; }

	/// <summary>
	/// Compared with the absolute path of the final response once the redirects have been followed.
	/// </summary>
	const string Login = "/velrevex/Admin/Admin_Login.aspx";

	// Each option's count as the results page shows it.
	static Dictionary<string, int> Counts(Browser b, int voteid)
	{
		b.Get("/velrevex/voteview.aspx?voteid=" + voteid);
		Assert.Equal(HttpStatusCode.OK, b.Status);
		var counts = new Dictionary<string, int>();
		foreach (Match m in Regex.Matches(b.Body, "title=\"([^\"]*): (\\d+) 人投票\""))
			counts[WebUtility.HtmlDecode(m.Groups[1].Value)] = int.Parse(m.Groups[2].Value);
		return counts;
	}

	// Saves a poll on voteedit.aspx as it stands, recommended or not (the newest recommended poll is the current one).
	internal static void Recommend(Browser b, int voteid, bool on)
	{
		b.Get("/velrevex/voteedit.aspx?voteid=" + voteid);
		// The pattern expects value before name inside the input tag, and HtmlDecode undoes the
		// attribute's encoding.
		var title = WebUtility.HtmlDecode(Regex.Match(b.Body, "value=\"([^\"]*)\"[^>]*name=\"txttitle\"").Groups[1].Value);
		var options = WebUtility.HtmlDecode(Regex.Match(b.Body, "<textarea[^>]*>([^<]*)</textarea>").Groups[1].Value);
		// The newline that may follow the textarea tag is dropped and each LF or CRLF becomes
		// CRLF; for example, "\n新闻\n图片" becomes "新闻\r\n图片", which is how a browser posts the
		// lines.
		options = Regex.Replace(options.TrimStart('\r', '\n'), "\r?\n", "\r\n");
		// RadioButtonList1 "1" marks the poll as recommended and "0" clears the mark.
		b.PostBack("txttitle", title, "txtvote", options, "RadioButtonList1", on ? "1" : "0", "Button1", "保存");
		Assert.Contains("alert('公告成功更新')", b.Body);
	}

	static void SentToLogin(Browser b, string path)
	{
		b.Get(path);
		Assert.Equal(HttpStatusCode.OK, b.Status);
		// A 200 is expected because the redirect is followed, and only the final path shows where
		// the page sent the browser.
		Assert.Equal(Login, b.Location.AbsolutePath);
	}

	[Fact]
	public void VoteOnThePageAndThroughTheControlSingleAndMultipleChoice()
	{
		var b = host.Browser();
		// the seeded current poll (2) is multiple choice
		var before = Counts(b, 2);
		b.Get("/velrevex/vote.aspx");
		b.PostBack("check1$0", "新闻", "check1$2", "软件", "Button1", "投票");
		Assert.Equal("/velrevex/voteview.aspx?voteid=2", b.Location.PathAndQuery);
		b.Get("/velrevex/ly_default.aspx");
		// The poll control on ly_default.aspx prefixes its field names with Vote1$. Together with
		// the direct vote, 软件 gains 2 and 新闻 gains 1; for example, counts of 5, 3, 7 and 1 become
		// 6, 3, 9 and 1.
		b.PostBack("Vote1$check1$2", "软件", "Vote1$Button1", "投票");
		var after = Counts(b, 2);
		Assert.Equal(new[] { before["新闻"] + 1, before["图片"], before["软件"] + 2, before["电影"] }, new[] { after["新闻"], after["图片"], after["软件"], after["电影"] });

		b.Get("/velrevex/vote.aspx");
		b.PostBack("Button2", "查看");
		// On vote.aspx the 查看 button opens the results with a script, whereas the control
		// redirects to them.
		Assert.Contains("window.open('voteview.aspx?voteid=2'", b.Body);
		b.Get("/velrevex/ly_default.aspx");
		b.PostBack("Vote1$Button2", "查看");
		Assert.Equal("/velrevex/voteview.aspx?voteid=2", b.Location.PathAndQuery);

		// with poll 2 no longer recommended, the single-choice poll 1 is current
		VelrevexLogin.LogIn(b);
		Recommend(b, 2, false);
		try
		{
			before = Counts(b, 1);
			b.Get("/velrevex/vote.aspx");
			b.PostBack("radio1", "比较满意", "Button1", "投票");
			b.Get("/velrevex/ly_default.aspx");
			b.PostBack("Vote1$radio1", "不满意", "Vote1$Button1", "投票");
			after = Counts(b, 1);
			Assert.Equal(new[] { before["非常满意"], before["比较满意"] + 1, before["不满意"] + 1 }, new[] { after["非常满意"], after["比较满意"], after["不满意"] });
		}
		finally { Recommend(b, 2, true); }
	}

	[Fact]
	public void ResultsShowEachOptionAndShareAndMarkTheFollowedSlice()
	{
		var b = host.Browser();
		b.Get("/velrevex/voteview.aspx?voteid=1");
		Assert.Contains("<caption>您对本站的改版满意吗？</caption>", b.Body);
		// Three rows, one for each option of poll 1.
		Assert.Equal(3, Regex.Matches(b.Body, "<tr").Count);
		// The invariant culture parses "33.3" the same under any culture. The sum may miss 100 by
		// rounding, for example 33.3 × 3 = 99.9.
		var shares = Regex.Matches(b.Body, ">([\\d.]+) ?%</a>").Select(m => double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)).ToList();
		Assert.Equal(3, shares.Count);
		Assert.InRange(shares.Sum(), 99.9, 100.1);

		// Following the link with pointIndex=1 must lead to a page where 比较满意 is the only exploded
		// row.
		var link = WebUtility.HtmlDecode(Regex.Match(b.Body, "<a href=\"([^\"]*pointIndex=1)\"").Groups[1].Value);
		b.Get("/velrevex/" + link);
		Assert.Equal(HttpStatusCode.OK, b.Status);
		Assert.Contains("<caption>您对本站的改版满意吗？</caption>", b.Body);
		Assert.Single(Regex.Matches(b.Body, "class=\"exploded\""));
		Assert.Matches("<tr class=\"exploded\"><td><a [^>]*>比较满意</a>", b.Body);

		b.PostBack("btnstart", "返回");
		Assert.Equal("/velrevex/default.aspx", b.Location.AbsolutePath);
	}

	[Fact]
	public void PollAdminPagesDeletesAndEditsAndNeedsTheLogin()
	{
		var b = host.Browser();
		SentToLogin(b, "/velrevex/votelist.aspx");
		SentToLogin(b, "/velrevex/voteedit.aspx?voteid=3");
		VelrevexLogin.LogIn(b);

		b.Get("/velrevex/votelist.aspx");
		Assert.Contains("voteedit.aspx?voteid=6\"", b.Body);
		Assert.DoesNotContain("voteview.aspx?voteid=1\"", b.Body);
		// Page 1 lists the newest poll (6) but not poll 1, and the pager's page 2 reverses this.
		b.PostBack("__EVENTTARGET", "haha", "__EVENTARGUMENT", "2");
		Assert.Contains("voteview.aspx?voteid=1\"", b.Body);
		Assert.DoesNotContain("voteview.aspx?voteid=6\"", b.Body);

		b.Get("/velrevex/votelist.aspx");
		// The delete control for poll 4 is the first __doPostBack target after poll 4's link cell;
		// the &#39; marks are encoded apostrophes.
		var delete = Regex.Match(b.Body, "voteid=4\">[^<]*</a></td><td>.*?__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value;
		b.PostBack("__EVENTTARGET", delete, "__EVENTARGUMENT", "");
		Assert.Contains("voteid=5\"", b.Body);
		Assert.DoesNotContain("voteid=4\"", b.Body);

		// options typed one per line, as a browser posts them (CRLF), one more than the poll had;
		// recommended, so it becomes the current poll
		b.Get("/velrevex/voteedit.aspx?voteid=3");
		// After this save, 常来 reads 0 and 很少 reads 1 following one vote, so the counts are
		// expected to start from zero for the saved options.
		b.PostBack("txttitle", "您常来本站吗？", "txtvote", "常来\r\n偶尔\r\n很少", "RadioButtonList1", "1", "Button1", "保存");
		Assert.Contains("alert('公告成功更新')", b.Body);
		// The finally block takes poll 3's recommendation away again, so that poll 2 is current
		// once more.
		try
		{
			b.Get("/velrevex/vote.aspx");
			Assert.Contains("您常来本站吗？", b.Body);
			b.PostBack("radio1", "很少", "Button1", "投票");
			Assert.Equal(HttpStatusCode.OK, b.Status);
			var counts = Counts(b, 3);
			Assert.Equal(0, counts["常来"]);
			Assert.Equal(1, counts["很少"]);
		}
		finally { Recommend(b, 3, false); }
	}

	[Fact]
	public void SigningTheGuestbookNeedsTheRequiredFieldsAndStoresTheMessage()
	{
		var b = host.Browser();
		// Six hex characters of a new Guid keep the subject distinct, so the admin list row found
		// later belongs to this message.
		var subject = "留言" + Guid.NewGuid().ToString("N").Substring(0, 6);
		// Builds the whole form for a given name; the ImageButton1.x and .y fields act as a click
		// on the image submit button.
		string[] Fields(string name) => new[] { "zuti", subject, "name", name, "lianxidizhi", "上海", "dianhua", "021-1234", "qq", "12345",
			"mail", "ls@example.com", "www", "http://www.example.com/", "face", "3", "content", "第一行\r\n<b>第二行</b>", "ImageButton1.x", "4", "ImageButton1.y", "4" };
		b.Get("/velrevex/guestbook.aspx");
		// An empty name trips RequiredFieldValidator2, and no message is stored.
		b.PostBack(Fields(""));
		Assert.Contains("id=\"RequiredFieldValidator2\" style=\"color:Red;\">请输入姓名", b.Body);
		Assert.DoesNotContain("留言成功添加", b.Body);
		b.PostBack(Fields("李四"));
		Assert.Contains("alert('留言成功添加')", b.Body);

		VelrevexLogin.LogIn(b);
		b.Get("/velrevex/guestbook_list.aspx");
		var id = Regex.Match(b.Body, "<td>(\\d+)</td><td>" + subject + "</td><td>李四</td>").Groups[1].Value;
		b.Get("/velrevex/guestbook_main.aspx?id=" + id);
		// The stored text shows its line break as <br> and its markup HTML-encoded.
		Assert.Contains("<span id=\"content\">第一行<br>&lt;b&gt;第二行&lt;/b&gt;</span>", b.Body);
	}

	[Fact]
	public void GuestbookAdminPagesRepliesDeletesAndNeedsTheLogin()
	{
		var b = host.Browser();
		SentToLogin(b, "/velrevex/guestbook_list.aspx");
		SentToLogin(b, "/velrevex/guestbook_main.aspx?id=2");
		SentToLogin(b, "/velrevex/guestbook_del.aspx?id=3");
		VelrevexLogin.LogIn(b);

		b.Get("/velrevex/guestbook_list.aspx");
		Assert.Contains("guestbook_main.aspx?id=3\"", b.Body);
		Assert.DoesNotContain("guestbook_main.aspx?id=1\"", b.Body);
		// Page 1 lists message 3 but not message 1, which only the pager's page 2 shows.
		b.PostBack("__EVENTTARGET", "haha", "__EVENTARGUMENT", "2");
		Assert.Contains("guestbook_main.aspx?id=1\"", b.Body);

		b.Get("/velrevex/guestbook_main.aspx?id=2");
		Assert.Contains("小红", b.Body);
		b.PostBack("replytime", "2024-01-08", "replycontent", "谢谢\r\n支持", "Button1", "回复");
		Assert.Contains("alert('留言回复成功')", b.Body);
		b.Get("/velrevex/guestbook_main.aspx?id=2");
		// The reply's CRLF comes back as an encoded <br> inside the textarea.
		Assert.Contains("谢谢&lt;br&gt;支持</textarea>", b.Body);
		Assert.Contains("value=\"2024-01-08\"", b.Body);

		// A plain GET with the id deletes the message and answers with an alert.
		b.Get("/velrevex/guestbook_del.aspx?id=3");
		Assert.Contains("alert('删除成功')", b.Body);
		b.Get("/velrevex/guestbook_list.aspx");
		Assert.DoesNotContain("guestbook_main.aspx?id=3\"", b.Body);
	}

	[Fact]
	public void BackUpAndRestoreTheDatabase()
	{
		var b = host.Browser();
		SentToLogin(b, "/velrevex/backup.aspx");
		VelrevexLogin.LogIn(b);
		b.Get("/velrevex/backup.aspx");
		b.PostBack("btnBackup", "备份");
		// The path runs from the success message up to "(注意", and File.Exists proves the file is
		// on disk.
		var path = Regex.Match(b.Body, "备份数据库成功,路径为：(.*?)\\(注意").Groups[1].Value;
		Assert.True(File.Exists(path), b.Body);
		try
		{
			Assert.StartsWith(Path.Combine(HostFixture.Root, "002_velrevex/src/backup/velrevex."), path);
			// a view after the backup counts a hit, which the restore takes back
			int Hits() => int.Parse(Regex.Match(b.Get("/velrevex/NewsView.aspx?id=1"), "<span id=\"Label8\">(\\d+)</span>").Groups[1].Value);
			int hits = Hits();
			b.Get("/velrevex/backup.aspx");
			// Only the file name is posted, so the restore looks the backup up by that name.
			b.PostBack("txtName", Path.GetFileName(path), "Button1", "还原");
			Assert.Contains("alert('数据还原成功!!!')", b.Body);

			// A name pointing outside the backup files gets its own invalid-name alert.
			b.PostBack("txtName", "../Web.config", "Button1", "还原");
			Assert.Contains("alert('数据库名无效!!!')", b.Body);
			// After the restore, a view shows the same count as the view taken right after the
			// backup, because the restore undid that view's hit.
			Assert.Equal(hits, Hits());
		}
		finally { File.Delete(path); }
	}

	[Fact]
	public void ChatScreenRefreshesAndShowsTheChannel()
	{
		var b = host.Browser();
		b.Get("/velrevex/chat_default.aspx");
		// The chat page frames TheChatScreenWin.aspx, whose body must start with a meta refresh of
		// 4 seconds.
		Assert.Contains("src=\"chat/TheChatScreenWin.aspx\"", b.Body);
		b.Get("/velrevex/chat/TheChatScreenWin.aspx");
		Assert.Equal(HttpStatusCode.OK, b.Status);
		Assert.StartsWith("<meta http-equiv=\"Refresh\"content=\"4\">", b.Body);
	}
}
