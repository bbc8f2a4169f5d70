/*
 * Drives the site's picture, photo album, movie and software pages through a host browser,
 * checking paging, go-to-page bounds, detail fields, hit counts and the login needed to watch a
 * movie. Open fetches a path and asserts success, and Keys reduces a page body to its row keys
 * with one of the row patterns. PagesByFifteen chains Open, a paging postback and a go-to postback
 * on one browser, so each postback carries the page state left by the one before. Label reads an
 * element's text by id: Label2 is the current page and Label3 the page count.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests;

// 002_velrevex: pictures, photo albums, movies and software (seed rows: channel 31 pictures / class 8,
// 32 software / class 9, 33 photos / class 10, 34 movies / class 11; DataBase/DataBase.sql).
[Collection("host")]
public class VelrevexMediaTests
{
	readonly HostFixture host;
	public VelrevexMediaTests(HostFixture host) { this.host = host; }

	/// <summary>
	/// Captures only the text up to the next '&lt;', so an element with nested markup or no match
	/// yields an empty string, which makes a later int.Parse throw.
	/// </summary>
	static string Label(string body, string id) => Regex.Match(body, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;

	// The rows of a list, in page order: the distinct keys their links (or names) carry.
	const string News = @"NewsView\.aspx\?id=(\d+)", Movie = @"MovieView\.aspx\?ID=(\d+)", Soft = @"SoftView\.aspx\?ID=(\d+)", Photo = @"border=""0""></a><br>\s*([^<\s][^<]*?)\s*<";
	/// <summary>
	/// Distinct keeps first-seen order, so a row linking the same id from its image and its title
	/// counts once; for example, 15 rows each linking NewsView.aspx?id=n twice give 15 keys.
	/// </summary>
	static List<string> Keys(string body, string row) => Regex.Matches(body, row).Select(m => m.Groups[1].Value).Distinct().ToList();

	Browser Open(string path)
	{
		var b = host.Browser();
		b.Get(path);
		// The body goes into the failure message so that a server error page shows its cause.
		Assert.True(b.Status == HttpStatusCode.OK, path + ": " + b.Body);
		return b;
	}

	// A P15 list: 15 rows on page 1; `button` (with its fields) moves to page `page`, whose rows differ
	// and hold `last`; a go-to of `goTo` ("0" or "") comes back to page 1.
	void PagesByFifteen(string path, string row, string last, int page, string goTo, params string[] button)
	{
		var b = Open(path);
		// Kept so that the moved-to page can be checked to share no row with page 1, and so that
		// going back can be checked to restore the same rows in the same order.
		var first = Keys(b.Body, row);
		Assert.Equal(15, first.Count);
		Assert.Equal("1", Label(b.Body, "Label2"));
		Assert.True(int.Parse(Label(b.Body, "Label3")) >= 2, path);
		// Since `last` is absent from page 1, finding it after the postback proves that the page
		// really moved.
		Assert.DoesNotContain(last, b.Body);
		// The raw name/value list is posted as given, such as "Button2","下一页" or
		// "TextBox1","2","Button5","GO".
		b.PostBack(button);
		Assert.Equal(page.ToString(), Label(b.Body, "Label2"));
		Assert.Contains(last, b.Body);
		Assert.Empty(Keys(b.Body, row).Intersect(first));
		b.PostBack("TextBox1", goTo, "Button5", "GO");
		Assert.Equal("1", Label(b.Body, "Label2"));
		Assert.Equal(first, Keys(b.Body, row));
	}

	[Fact]
	public void PicturesOfAChannelAClassAndTheWholeSite()
	{
		PagesByFifteen("/velrevex/listChanelPic.aspx?id=31", News, "黄山风光", 2, "0", "Button2", "下一页");
		// This class list moves with a go-to of 2 instead of a button, then returns to page 1
		// through an empty go-to box.
		PagesByFifteen("/velrevex/listClassPic.aspx?id=31&classID=8", News, "黄山风光", 2, "", "TextBox1", "2", "Button5", "GO");
		var b = Open("/velrevex/listClassPic.aspx?id=31&classID=8");
		Assert.Contains("<img src='Admin/uploadpic/blank.gif'", b.Body);
		Assert.Contains(">中国名山大川...</a>", b.Body);
		Assert.Contains("href='listClassPic.aspx?id=31&classID=8'>风景图片</a>", b.Body);

		b = Open("/velrevex/SY_rpead.aspx");
		var first = Keys(b.Body, News);
		Assert.Equal(15, first.Count);
		// 尾页 jumps to the last page, so the current page must equal the page count.
		b.PostBack("Button4", "尾页");
		Assert.Equal(Label(b.Body, "Label3"), Label(b.Body, "Label2"));
		Assert.Contains("黄山风光", b.Body);
		b.PostBack("TextBox1", "", "Button5", "GO");
		Assert.Equal(first, Keys(b.Body, News));

		// the whole site on one page; its CutLen weighs a character as 5, so it is asked for 50
		b = Open("/velrevex/listpic.aspx");
		// At least 16 keys means the list holds more rows than any 15-row page can.
		Assert.True(Keys(b.Body, News).Count >= 16);
		Assert.Contains("黄山风光", b.Body);
		Assert.Contains(">中国名山大...</a>", b.Body);
	}

	[Fact]
	public void PhotoAlbumsOfAChannelAndAClass()
	{
		// Photo rows carry no view link, so the caption under each image serves as the row key.
		PagesByFifteen("/velrevex/listChanelPhoto.aspx?id=33", Photo, "长城秋色", 2, "0", "Button4", "尾页");
		var b = Open("/velrevex/ListClassPhoto.aspx?id=33&classID=10");
		Assert.Contains("<img src='Admin/uploadpic/blank.gif'", b.Body);
		b.PostBack("Button2", "下一页");
		Assert.Contains("长城秋色", b.Body);
		// A next page followed by a previous page must land on page 1 again.
		b.PostBack("Button1", "上一页");
		Assert.Equal("1", Label(b.Body, "Label2"));
		Assert.Contains("风景相册16", b.Body);
	}

	[Fact]
	public void MoviesOfAChannelAndAClassAndAMovieView()
	{
		PagesByFifteen("/velrevex/listChanelMovie.aspx?id=34", Movie, "英雄", 2, "0", "Button2", "下一页");
		PagesByFifteen("/velrevex/ListClassMovie.aspx?id=34&classID=11", Movie, "英雄", 2, "", "Button4", "尾页");

		var b = Open("/velrevex/MovieView.aspx?ID=1");
		foreach (var s in new[] { "<title>英雄</title>", "src=\"Admin/loadmoviepic/blank.gif\"", ">李连杰 梁朝伟<", ">张艺谋<", ">国语<", ">大陆<", ">2024/3/1<",
			"look=movie%2fhero1.wmv target=_blank>[1]</a>", "look=movie%2fhero2.wmv target=_blank>[2]</a>", "<a href=movie/hero.rar target=_blank>北方网通</a>", "<p>战国末期的故事。</p>" })
			Assert.Contains(s, b.Body);

		// hits show only in the back office's movie editor
		var admin = host.Browser();
		VelrevexLogin.LogIn(admin);
		// Each call fetches the movie editor again and parses the value of the txthot input, so
		// the two calls enclose the single MovieView visit between them.
		int Hits() => int.Parse(Regex.Match(Regex.Match(admin.Get("/velrevex/Admin/Admin_EditMovie.aspx?Movie_ID=2"), "<input[^>]*name=\"txthot\"[^>]*>").Value, "value=\"(\\d+)\"").Groups[1].Value);
		int before = Hits();
		b = Open("/velrevex/MovieView.aspx?ID=2");
		Assert.Contains("十面埋伏", b.Body);
		// Movie 2 has a single play link, so no second link appears.
		Assert.DoesNotContain("[2]", b.Body);
		Assert.Equal(before + 1, Hits());
	}

	[Fact]
	public void WatchingAMovieOnlineNeedsALogin()
	{
		var b = Open("/velrevex/MovieView.aspx?ID=1");
		// HtmlDecode turns the href's encoded ampersands back into plain ones before the link is
		// requested.
		var link = WebUtility.HtmlDecode(Regex.Match(b.Body, @"href=(lookmovie\.aspx\?[^ >]+) target=_blank>\[1\]").Groups[1].Value);
		b.Get("/velrevex/" + link);
		Assert.Equal("/velrevex/login.aspx", b.Location.AbsolutePath);
		Assert.Contains("<a href=\"Admin/Admin_Login.aspx\">", b.Body);

		// The same browser logs in, so its cookies now carry the login when the identical link is
		// requested again.
		VelrevexLogin.LogIn(b);
		b.Get("/velrevex/" + link);
		Assert.Equal(HttpStatusCode.OK, b.Status);
		Assert.Contains("<embed src=\"movie/hero1.wmv\"", b.Body);
		Assert.Contains("【英雄】", b.Body);
	}

	[Fact]
	public void SoftwareOfAChannelAndAClassAndASoftView()
	{
		foreach (var path in new[] { "/velrevex/listChanelSoft.aspx?ID=32", "/velrevex/ListClassSoft.aspx?ID=32&classID=9" })
		{
			var list = Open(path);
			var first = Keys(list.Body, Soft);
			// Software lists show 10 rows a page and page through the "haha" postback pager, with
			// the page number as the event argument.
			Assert.Equal(10, first.Count);
			Assert.DoesNotContain("压缩工具 1.0", list.Body);
			list.PostBack("__EVENTTARGET", "haha", "__EVENTARGUMENT", "2");
			Assert.Contains("压缩工具 1.0", list.Body);
			Assert.Contains("当前为第<font color=\"red\"><b>2</b>", list.Body);
			Assert.Empty(Keys(list.Body, Soft).Intersect(first));
		}

		var b = Open("/velrevex/SoftView.aspx?ID=1");
		foreach (var s in new[] { "<title>压缩工具 1.0</title>", ">1.2MB<", "src=\"img/Star4.gif\"", "src=\"Admin/uploadpic/blank.gif\"", ">飞扬工作室<", ">简体中文<",
			">Win9x/NT/2000/XP<", "mailto:soft@velrevex.example", "href=\"http://www.example.com/demo\"", "<a href=\"Admin/uploadpic/zip10.zip\" target=_blank>北方网通</a>",
			">2024/3/1<", ">velrevex<", ">免费软件<", "<p>小巧的压缩工具。</p>" })
			Assert.Contains(s, b.Body);
		int hits = int.Parse(Label(b.Body, "hits"));
		b.Get("/velrevex/SoftView.aspx?ID=1");
		Assert.Equal(hits + 1, int.Parse(Label(b.Body, "hits")));
	}

	[Fact]
	public void GoToPageStaysWithinThePages()
	{
		// a page past the last goes to the last, text that is no number keeps the page, one below 1 goes to 1
		foreach (var path in new[] { "listChanelPic.aspx?id=31", "listClassPic.aspx?id=31&classID=8", "SY_rpead.aspx", "listChanelPhoto.aspx?id=33",
			"ListClassPhoto.aspx?id=33&classID=10", "listChanelMovie.aspx?id=34", "ListClassMovie.aspx?id=34&classID=11" })
		{
			var b = Open("/velrevex/" + path);
			// Taken from page 1 before any go-to, so it holds the page count the later go-tos are
			// compared against.
			var last = Label(b.Body, "Label3");
			b.PostBack("TextBox1", "99", "Button5", "GO");
			Assert.Equal(last, Label(b.Body, "Label2"));
			// On the last page the next-page button is rendered disabled.
			Assert.Matches("<input[^>]*name=\"Button2\"[^>]*disabled", b.Body);
			b.PostBack("TextBox1", "abc", "Button5", "GO");
			Assert.Equal(last, Label(b.Body, "Label2"));
			b.PostBack("TextBox1", "-3", "Button5", "GO");
			Assert.Equal("1", Label(b.Body, "Label2"));
		}
	}
}
