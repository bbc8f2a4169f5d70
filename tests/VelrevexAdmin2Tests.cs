/*
 * Works the velrevex back office through Browser sessions from LoggedIn: it adds, lists, edits and
 * deletes photos, software, movies, friend links, link categories, back-office users, comments and
 * announcements, and changes site settings and the company page. Public pages are read from a
 * separate browser to see each change on the site. Record names come from Unique, so rows left by
 * other tests of the run never match, and a name can be counted on a list page. Ids are read from
 * the edit links next to those names. Outcomes are read with Alert from each answer page. Photos
 * and software share AddSoftOrPhoto and EditAndDelete because their pages have the same fields and
 * take Soft_ID. The site settings test writes back the settings it read, in a finally block.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Enterprise.Tests.HostFixture;
using static Enterprise.Tests.VelrevexLogin;

namespace Enterprise.Tests;

// 002_velrevex back office, part two: photos, software, movies, friend links and their categories,
// back-office users, comments, announcements, site settings and the company page; logged in, as a browser.
[Collection("host")]
public class VelrevexAdmin2Tests
{
	readonly HostFixture host;
	public VelrevexAdmin2Tests(HostFixture host) { this.host = host; }

	const string Admin = "/velrevex/Admin/";

	// The key in the first link to the given page that follows the given text on a list page.
	static string Key(string html, string text, string page) =>
		Regex.Match(html, Regex.Escape(text) + @"<.*?" + Regex.Escape(page) + @"\?\w+=(\d+)", RegexOptions.Singleline).Groups[1].Value;

	/// <summary>
	/// Counts literal occurrences. An expected count of 1 after a refused second add shows that the
	/// duplicate was not stored.
	/// </summary>
	static int Count(string html, string text) => Regex.Matches(html, Regex.Escape(text)).Count;

	// Photos and software have pages of the same shape.
	(Browser, string name, string id) AddSoftOrPhoto(string kind, string channel, string cls, string added)
	{
		// Each test logs in with its own browser, so their cookies and current pages do not mix.
		var b = LoggedIn(host);
		string name = Unique("H8" + kind);
		b.Get(Admin + "Admin_Add" + kind + ".aspx");
		// Posting ChannelID as the event target makes the page rebuild the class list for that
		// channel. The class option is only there to choose afterwards.
		b.Submit("__EVENTTARGET", "ChannelID", "ChannelID", channel);
		Assert.Contains("<option value=\"" + cls + "\">", b.Body);
		// Upload posts the whole current form as multipart, with a small file in File1 and the
		// upload button's name. The answer page shows the stored file name as a field value, and
		// later posts carry it along.
		b.Upload("File1", name + ".jpg", "Button2", "上传图片");
		Assert.Contains("value=\"" + name + ".jpg\"", b.Body);
		b.Upload("File2", name + ".zip", "Button3", "上传文件");
		Assert.Contains("value=\"" + name + ".zip\"", b.Body);
		// Sent from the page after both uploads, so the form already holds the picture and file
		// names; these fields override any of the same name.
		b.Submit("ParentID", cls, "Soft_Name", name, "Soft_daxiao", "12KB", "face", "4", "RadioButtonList1", "1", "Editor1", "<p>简介</p>", "Button1", "添加");
		Assert.Equal(added, Alert(b.Body));
		// the same name again is refused and not inserted again
		b.Submit("Button1", "添加");
		Assert.Equal("此信息已添加过", Alert(b.Body));
		// The page that refuses the duplicate must not also carry the success text.
		Assert.DoesNotContain(added, b.Body);

		b.Get(Admin + "Admin_List" + kind + ".aspx");
		Assert.Equal(1, Count(b.Body, name));
		// Key takes the number in the first Admin_EditX.aspx link after the name. The name is
		// listed once, so this is the new record's id, and the delete link must carry the same id.
		var id = Key(b.Body, name, "Admin_Edit" + kind + ".aspx");
		Assert.Contains("Admin_Delete" + kind + ".aspx?Soft_ID=" + id, b.Body);
		return (b, name, id);
	}

	// Saving an edit page with the hot option adds 10 to the stored hit count.
	internal static void HotAddsTen(Browser b, string page, string button = "修改")
	{
		// Reloads the edit page and reads the stored count from the txthot field as FormFields
		// parses it.
		string Hits() => Browser.FormFields(b.Get(Admin + page)).Single(f => f.Key == "txthot").Value;
		b.Get(Admin + page);
		// Saving with the option off and the count set to 5 fixes a known start. Saving again with
		// the option on must then store 5 + 10 = 15.
		b.Submit("RadioButtonList2", "0", "txthot", "5", "Button1", button);
		Assert.Equal("5", Hits());
		b.Submit("RadioButtonList2", "1", "Button1", button);
		Assert.Equal("15", Hits());
	}

	/// <summary>
	/// Opens the record's edit page and checks that the stored name, file name and RadioButtonList1
	/// value 1 come back. It then renames the record and checks the list, runs HotAddsTen, deletes
	/// the record and checks that the name has left the list.
	/// </summary>
	void EditAndDelete(Browser b, string kind, string name, string id)
	{
		b.Get(Admin + "Admin_Edit" + kind + ".aspx?Soft_ID=" + id);
		Assert.Contains("value=\"" + name + "\"", b.Body);
		Assert.Contains("value=\"" + name + ".zip\"", b.Body);
		Assert.Matches("name=\"RadioButtonList1\" value=\"1\" checked", b.Body);
		b.Submit("Soft_Name", name + "改", "Button1", "修改");
		Assert.Equal("信息成功更新", Alert(b.Body));
		b.Get(Admin + "Admin_List" + kind + ".aspx");
		Assert.Contains(name + "改", b.Body);
		HotAddsTen(b, "Admin_Edit" + kind + ".aspx?Soft_ID=" + id);

		b.Get(Admin + "Admin_Delete" + kind + ".aspx?Soft_ID=" + id);
		Assert.Equal("删除成功", Alert(b.Body));
		b.Get(Admin + "Admin_List" + kind + ".aspx");
		Assert.DoesNotContain(name, b.Body);
	}

	[Fact]
	public void PhotosAddListEditDelete()
	{
		// Photos go into channel 33, class 10. The public channel page must then show the name and
		// the picture under Admin/uploadpic.
		var (b, name, id) = AddSoftOrPhoto("Photo", "33", "10", "图片成功添加");
		var site = host.Browser();
		site.Get("/velrevex/listChanelPhoto.aspx?id=33");
		Assert.Contains("Admin/uploadpic/" + name + ".jpg", site.Body);
		Assert.Contains(name, site.Body);
		// The uploaded picture must also be served from the back office's uploadpic folder.
		b.Get(Admin + "uploadpic/" + name + ".jpg");
		Assert.Equal(HttpStatusCode.OK, b.Status);
		EditAndDelete(b, "Photo", name, id);
	}

	[Fact]
	public void SoftwareAddListEditDelete()
	{
		// Software goes into channel 32, class 9.
		var (b, name, id) = AddSoftOrPhoto("Soft", "32", "9", "软件成功添加");
		var site = host.Browser();
		site.Get("/velrevex/listChanelSoft.aspx?ID=32");
		Assert.Contains(name, site.Body);
		site.Get("/velrevex/SoftView.aspx?ID=" + id);
		Assert.Contains(name, site.Body);
		// The face value 4 posted at add time shows on the view page as img/Star4.gif, next to the
		// download link to the uploaded zip.
		Assert.Contains("img/Star4.gif", site.Body);
		Assert.Contains("uploadpic/" + name + ".zip", site.Body);
		EditAndDelete(b, "Soft", name, id);
	}

	[Fact]
	public void MoviesAddListEditKeepsRegionLanguageAndFlagsDelete()
	{
		var b = LoggedIn(host);
		string name = Unique("H8影片"), poster = Unique("h8poster") + ".jpg";
		b.Get(Admin + "Admin_AddMovie.aspx");
		// Channel 34 is chosen first, so the class list holds option 11 for the add below.
		b.Submit("__EVENTTARGET", "ChannelID", "ChannelID", "34");
		b.Upload("File1", poster, "Button2", "上传图片");
		Assert.Contains("value=\"" + poster + "\"", b.Body);
		// The region and language lists take their Chinese texts as option values.
		// RadioButtonList1 is set to 1 and RadioButtonList2 to 0; the edit page must show these
		// flags checked again later.
		b.Submit("ParentID", "11", "Movie_Name", name, "DropDownList1", "香港", "DropDownList2", "粤语", "Movie_zujiao", "甲", "Movie_daoyan", "乙",
			"Movie_one", "m1.wmv", "RadioButtonList1", "1", "RadioButtonList2", "0", "txthot", "5", "Editor1", "<p>剧情</p>", "Button1", "添加");
		Assert.Equal("影片成功添加", Alert(b.Body));
		b.Submit("Button1", "添加");
		Assert.Equal("此影片已添加过", Alert(b.Body));

		b.Get(Admin + "Admin_ListMovie.aspx");
		Assert.Equal(1, Count(b.Body, name));
		var id = Key(b.Body, name, "Admin_EditMovie.aspx");
		var site = host.Browser();
		site.Get("/velrevex/MovieView.aspx?ID=" + id);
		Assert.Contains(name, site.Body);
		Assert.Contains("香港", site.Body);
		Assert.Contains("loadmoviepic/" + poster, site.Body);

		// the stored region, language and flags come back selected, and saving keeps them
		for (int i = 0; i < 2; i++)
		{
			// The loop saves twice. The second pass shows that what the first save stored still
			// comes back preselected and checked, because Submit posts back the selected option
			// and the checked buttons.
			b.Get(Admin + "Admin_EditMovie.aspx?Movie_ID=" + id);
			Assert.Contains("<option selected=\"selected\" value=\"香港\">", b.Body);
			Assert.Contains("<option selected=\"selected\" value=\"粤语\">", b.Body);
			Assert.Matches("name=\"RadioButtonList1\" value=\"1\" checked", b.Body);
			Assert.Matches("name=\"RadioButtonList2\" value=\"0\" checked", b.Body);
			b.Submit("Movie_zujiao", "甲丙", "Button1", "修改");
			Assert.Equal("影片成功更新", Alert(b.Body));
		}
		// The public view must show the edited cast and the language kept through both saves.
		site.Get("/velrevex/MovieView.aspx?ID=" + id);
		Assert.Contains("甲丙", site.Body);
		Assert.Contains("粤语", site.Body);
		HotAddsTen(b, "Admin_EditMovie.aspx?Movie_ID=" + id);

		b.Get(Admin + "Admin_DeleteMovie.aspx?Movie_ID=" + id);
		Assert.Equal("影片删除成功", Alert(b.Body));
		b.Get(Admin + "Admin_ListMovie.aspx");
		Assert.DoesNotContain(name, b.Body);
	}

	/// <summary>
	/// Adds a friend-link category and returns its id. The id is taken from the first
	/// Admin_linkleiEdit.aspx link after the category's name on the category list.
	/// </summary>
	string AddCategory(Browser b, string name)
	{
		b.Get(Admin + "Admin_linklei.aspx");
		b.Submit("TextBox1", name, "Button1", "添加");
		Assert.Equal("分类成功添加", Alert(b.Body));
		b.Get(Admin + "Admin_linkLeilist.aspx");
		return Key(b.Body, name, "Admin_linkleiEdit.aspx");
	}

	/// <summary>
	/// Adds one friend link to the category with the given id. The URL, logo and text are fixed, so
	/// only the site name tells links apart.
	/// </summary>
	void AddLink(Browser b, string category, string site)
	{
		b.Get(Admin + "Admin_Addlink.aspx");
		b.Submit("ChannelID", category, "sitename", site, "dizhi", "http://h8.example/", "logo", "img/h8.gif", "jianjie", "简介", "Button1", "添加");
		Assert.Equal("信息成功添加", Alert(b.Body));
	}

	[Fact]
	public void FriendLinksAddListEditKeepsCategoryDelete()
	{
		var b = LoggedIn(host);
		string category = Unique("H8类"), site = Unique("H8站");
		var cid = AddCategory(b, category);
		AddLink(b, cid, site);
		b.Get(Admin + "Admin_ListLink.aspx");
		// On the link list, the category's name sits in the cell right after the site name, which
		// shows that the link was stored under that category.
		Assert.Contains(site + "</td><td>" + category, b.Body);
		var id = Key(b.Body, site, "Admin_EditLink.aspx");
		var home = host.Browser();
		home.Get("/velrevex/default.aspx");
		Assert.Contains(site, home.Body);

		b.Get(Admin + "Admin_EditLink.aspx?linkid=" + id);
		// The edit page must preselect the link's category, so the Submit below posts the same
		// category back unchanged.
		Assert.Contains("<option selected=\"selected\" value=\"" + cid + "\">", b.Body);
		b.Submit("sitename", site + "改", "Button1", "修改");
		Assert.Equal("链接成功更新", Alert(b.Body));
		b.Get(Admin + "Admin_ListLink.aspx");
		Assert.Contains(site + "改</td><td>" + category, b.Body);

		b.Get(Admin + "Admin_DeleteLink.aspx?linkid=" + id);
		Assert.Equal("删除成功", Alert(b.Body));
		b.Get(Admin + "Admin_ListLink.aspx");
		Assert.DoesNotContain(site, b.Body);
	}

	[Fact]
	public void LinkCategoriesAddListEditDeleteTakesItsLinks()
	{
		var b = LoggedIn(host);
		string category = Unique("H8类"), site = Unique("H8站");
		var cid = AddCategory(b, category);
		b.Get(Admin + "Admin_linkleiEdit.aspx?id=" + cid);
		Assert.Contains("value=\"" + category + "\"", b.Body);
		b.Submit("TextBox1", category + "改", "Button1", "修改");
		Assert.Equal("友情分类成功更新", Alert(b.Body));
		b.Get(Admin + "Admin_linkLeilist.aspx");
		Assert.Contains(category + "改", b.Body);
		Assert.Contains("Admin_linkleiDelete.aspx?id=" + cid, b.Body);

		AddLink(b, cid, site);
		// The category still holds the link just added. Deleting the category must also remove
		// that link, as the link list check after it shows.
		b.Get(Admin + "Admin_linkleiDelete.aspx?id=" + cid);
		Assert.Equal("友情分类删除成功", Alert(b.Body));
		b.Get(Admin + "Admin_linkLeilist.aspx");
		Assert.DoesNotContain(category, b.Body);
		b.Get(Admin + "Admin_ListLink.aspx");
		Assert.DoesNotContain(site, b.Body);
	}

	// The browser logged in with the given account, or null.
	Browser LogsIn(string name, string password)
	{
		// A fresh browser, so the login uses none of the admin session's cookies.
		var b = host.Browser();
		b.Get(Admin + "Admin_Login.aspx");
		// Submit.x and Submit.y are posted as for a click on an image button. Success is judged
		// only by the final address: the browser must have ended on Admin_index.aspx.
		b.PostBack("Textbox1", name, "password", password, "Submit.x", "5", "Submit.y", "5");
		return b.Location.AbsolutePath.EndsWith("/Admin/Admin_index.aspx") ? b : null;
	}

	[Fact]
	public void UsersAddRefuseTakenNameListEditDelete()
	{
		var b = LoggedIn(host);
		string name = Unique("h8user");
		b.Get(Admin + "Admin_AddUser.aspx");
		// Purview 2 is listed as 2 on the user list, and the edit page shows it as 普通管理员.
		b.Submit("AdminName", name, "UPassword", "pw1", "UserName", "测试员", "Purview", "2", "Sex", "女", "Tel", "123", "Address", "北京", "Submit", "添加");
		Assert.Equal("用户成功添加", Alert(b.Body));
		b.Get(Admin + "Admin_AddUser.aspx");
		// Same AdminName with other details: the add must be refused, and the first password must
		// still work.
		b.Submit("AdminName", name, "UPassword", "pw2", "UserName", "另一个", "Tel", "1", "Address", "上海", "Submit", "添加");
		Assert.Equal("此用户已存在", Alert(b.Body));
		var user = LogsIn(name, "pw1");
		Assert.NotNull(user);

		b.Get(Admin + "Admin_ListUser.aspx");
		Assert.Equal(1, Count(b.Body, name));
		var id = Key(b.Body, name, "Admin_EditUser.aspx");
		// a 普通管理员 opens their own account, not the seeded admin's (ID 1)
		Assert.Contains("value=\"" + name + "\"", user.Get(Admin + "Admin_EditUser.aspx?ID=" + id));
		// The seeded administrator's name must not appear as a field value when this user opens ID
		// 1.
		Assert.DoesNotContain("value=\"" + VelrevexLogin.Name + "\"", user.Get(Admin + "Admin_EditUser.aspx?ID=1"));
		b.Get(Admin + "Admin_EditUser.aspx?ID=" + id);
		Assert.Contains("普通管理员", b.Body);
		// Only the password changes. The new one must then log in, and the list must still show
		// the same name, full name and purview.
		b.Submit("UPassword", "pw3", "Submit", "修改");
		Assert.Equal("用户资料修改成功", Alert(b.Body));
		Assert.NotNull(LogsIn(name, "pw3"));
		b.Get(Admin + "Admin_ListUser.aspx");
		Assert.Contains(name + "</td><td>测试员</td><td>2</td>", b.Body);

		b.Get(Admin + "Admin_DeleteUser.aspx?ID=" + id);
		Assert.Equal("删除成功", Alert(b.Body));
		// Once the account is deleted, the same credentials no longer reach the index page.
		Assert.Null(LogsIn(name, "pw3"));
	}

	/// <summary>
	/// Today's date in the year/month/day form without leading zeros, which the comment and
	/// announcement pages print.
	/// </summary>
	static string Today => DateTime.Now.ToString("yyyy/M/d");

	[Fact]
	public void CommentsAddListBulkDeleteEditDelete()
	{
		var b = LoggedIn(host);
		var names = new[] { Unique("H8评"), Unique("H8评"), Unique("H8评") };
		foreach (var name in names)
		{
			b.Get(Admin + "Admin_Addpl.aspx");
			// The author field is posted as Today. The home page and the lists below expect that
			// text where the date shows.
			b.Submit("Title", name, "zuozhe", Today, "face", "2", "Editor1", "说" + name, "Submit", "添加");
			Assert.Equal("评论成功添加", Alert(b.Body));
		}
		var home = host.Browser();
		home.Get("/velrevex/default.aspx");
		// The home page must show the newest of the three comments with the face 2 image, its
		// text, name and date.
		Assert.Contains("img/face2.gif'></img>：<a href='#'>说" + names[2] + "</a>（姓名：" + names[2] + "，评论时间：" + Today + "）", home.Body);

		// tick the first two rows and delete them together
		b.Get(Admin + "admin_listpl.aspx");
		// In each row, a checkbox whose name ends in selects comes before the row's number span
		// and then the title cell. The regex finds each box by the title that follows it. Each box
		// is posted as on, like a ticked box.
		var ticks = new List<string>();
		foreach (var name in names.Take(2))
			ticks.AddRange(new[] { Regex.Match(b.Body, "name=\"([^\"]*selects)\"[^<]*<span[^>]*>\\d+</span>\\s*</td><td>" + name).Groups[1].Value, "on" });
		// Submit carries every other form field. deleteall is the button, and one post must remove
		// both ticked rows.
		b.Submit(ticks.Concat(new[] { "deleteall", "删除所选" }).ToArray());
		Assert.Equal("评论删除成功", Alert(b.Body));
		b.Get(Admin + "admin_listpl.aspx");
		Assert.DoesNotContain(names[0], b.Body);
		Assert.DoesNotContain(names[1], b.Body);
		// The third comment, left unticked, must still be listed.
		var id = Key(b.Body, names[2], "Admin_Editpl.aspx");

		b.Get(Admin + "Admin_Editpl.aspx?ID=" + id);
		// The edit page holds the stored date, and the list shows it again after the title is
		// changed.
		Assert.Contains("value=\"" + Today + "\"", b.Body);
		b.Submit("Title", names[2] + "改", "Submit", "修改");
		Assert.Equal("评论成功更新", Alert(b.Body));
		b.Get(Admin + "admin_listpl.aspx");
		Assert.Contains(names[2] + "改</td><td>" + Today + "</td>", b.Body);

		b.Get(Admin + "Admin_Deletepl.aspx?ID=" + id);
		Assert.Equal("评论删除成功", Alert(b.Body));
		b.Get(Admin + "admin_listpl.aspx");
		Assert.DoesNotContain(names[2], b.Body);
	}

	[Fact]
	public void AnnouncementsAddListEditKeepsDateDelete()
	{
		var b = LoggedIn(host);
		string title = Unique("H8公告");
		b.Get(Admin + "Admin_GonGao.aspx");
		b.Submit("Title", title, "zuozhe", "H8作者", "Editor1", "<p>正文" + title + "</p>", "Submit", "添加");
		Assert.Equal("公告成功添加", Alert(b.Body));
		var site = host.Browser();
		site.Get("/velrevex/default.aspx");
		Assert.Contains(title, site.Body);

		b.Get(Admin + "Admin_ListGonGao.aspx");
		var id = Key(b.Body, title, "Admin_EditGonGao.aspx");
		// gg.aspx shows the announcement's body as stored, HTML included.
		site.Get("/velrevex/gg.aspx?id=" + id);
		Assert.Contains("<p>正文" + title + "</p>", site.Body);

		b.Get(Admin + "Admin_EditGonGao.aspx?ID=" + id);
		// The edit page shows today's date. The list row checked after saving still has it beside
		// the author, so editing keeps the date.
		Assert.Contains("value=\"" + Today + "\"", b.Body);
		b.Submit("Title", title + "改", "Submit", "修改");
		Assert.Equal("公告成功更新", Alert(b.Body));
		b.Get(Admin + "Admin_ListGonGao.aspx");
		Assert.Contains(title + "改</td><td>H8作者</td><td>" + Today + "</td>", b.Body);

		b.Get(Admin + "Admin_DeleteGonGao.aspx?ID=" + id);
		Assert.Equal("删除成功", Alert(b.Body));
		b.Get(Admin + "Admin_ListGonGao.aspx");
		Assert.DoesNotContain(title, b.Body);
	}

	[Fact]
	public void SiteSettingsAddGoesToEditForAnExistingNameAndEditChangesTheHomePage()
	{
		var b = LoggedIn(host);
		b.Get(Admin + "Admin_EditSystemBase.aspx");
		// Keeps each field of the current settings except the ones whose names start with __,
		// flattened into the name, value array that Submit takes. The finally block below posts
		// them back.
		var saved = Browser.FormFields(b.Body).Where(f => !f.Key.StartsWith("__")).SelectMany(f => new[] { f.Key, f.Value }).ToArray();
		// The value follows its name in the flat array.
		string webName = saved[Array.IndexOf(saved, "WebName") + 1];

		b.Get(Admin + "Admin_AddSystemBase.aspx");
		// A WebName that already exists is not added again. The browser ends on the edit page,
		// which shows that record.
		b.Submit("WebName", webName, "WebUrl", "http://h8.example/", "WebLogo", "img/logo.gif", "Submit", "添加");
		Assert.EndsWith("/Admin/Admin_EditSystemBase.aspx", b.Location.AbsolutePath);
		Assert.Contains("value=\"" + webName + "\"", b.Body);
		b.Get(Admin + "Admin_AddSystemBase.aspx");
		// A new unique WebName is added normally.
		b.Submit("WebName", Unique("H8站名"), "WebUrl", "http://h8.example/", "WebLogo", "img/logo.gif", "Submit", "添加");
		Assert.Equal("信息成功添加", Alert(b.Body));

		string name = Unique("H8网站"), copyright = Unique("H8版权");
		b.Get(Admin + "Admin_EditSystemBase.aspx");
		try
		{
			b.Submit("WebName", name, "Webcopyright", copyright, "Submit", "修改");
			Assert.Equal("网站信息修改成功", Alert(b.Body));
			var home = host.Browser();
			home.Get("/velrevex/default.aspx");
			Assert.Contains("<title>" + name + "</title>", home.Body);
			Assert.Contains(copyright, home.Body);
		}
		finally
		{
			b.Get(Admin + "Admin_EditSystemBase.aspx");
			b.Submit(saved.Concat(new[] { "Submit", "修改" }).ToArray());
		}
	}

	[Fact]
	public void CompanyPageSavesTheRichIntroduction()
	{
		var b = LoggedIn(host);
		string intro = "<p><b>" + Unique("H8简介") + "</b></p>";
		b.Get(Admin + "Admin_ADD_gontel_gg.aspx");
		b.Submit("Editor1", intro, "Submit", "更新");
		Assert.Equal("个人资料更新成功", Alert(b.Body));
		b.Get(Admin + "Admin_ADD_gontel_gg.aspx");
		// The saved HTML comes back encoded inside the editor's field on the page.
		Assert.Contains(WebUtility.HtmlEncode(intro), b.Body);
	}
}
