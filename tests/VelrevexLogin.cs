using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests;

// Logs a browser in to the 002 back office with the seeded admin account (002_velrevex/src/DataBase/DataBase.sql).
internal static class VelrevexLogin
{
	public const string Name = "admin", Password = "admin";

	public static void LogIn(Browser b)
	{
		b.Get("/velrevex/Admin/Admin_Login.aspx");
		b.PostBack("Textbox1", Name, "password", Password, "Submit.x", "5", "Submit.y", "5");
		Assert.EndsWith("/Admin/Admin_index.aspx", b.Location.AbsolutePath);
	}

	public static Browser LoggedIn(HostFixture host)
	{
		var b = host.Browser();
		LogIn(b);
		return b;
	}

	// The text of the first alert a page's script shows.
	public static string Alert(string body) => Regex.Match(body, @"alert\('([^']*)'\)").Groups[1].Value;
}
