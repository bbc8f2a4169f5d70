using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests;

// 001_GalviRio: two copies of the chat service linked by the `servers` setting, reached under two names of this machine.
[Collection("host")]
public class LinkedChatTests
{
	[Fact]
	public void LinkedServersShareEntriesAndTalk()
	{
		// A port of its own, so this host runs beside the collection fixture's host.
		int port = HostFixture.FreePort();
		string a = "http://127.0.0.1:" + port + "/A/ChatWebService.asmx", b = "http://localhost:" + port + "/B/ChatWebService.asmx";
		var dirs = new List<string>();
		foreach (var name in new[] { "A", "B" })
		{
			var dir = Path.Combine(Path.GetTempPath(), "chat" + name + Guid.NewGuid().ToString("N"));
			var src = Path.Combine(HostFixture.Root, "001_GalviRio/src");
			Directory.CreateDirectory(Path.Combine(dir, "bin"));
			// Only these three files are copied. The Web.config is then written with an
			// appSettings block inserted just before system.web, and its servers value lists A
			// then B, identically in both copies.
			foreach (var f in new[] { "ChatWebService.asmx", "Global.asax", "bin/GalviRio.dll" })
				File.Copy(Path.Combine(src, f), Path.Combine(dir, f));
			File.WriteAllText(Path.Combine(dir, "Web.config"), File.ReadAllText(Path.Combine(src, "Web.config"))
				.Replace("<system.web>", "<appSettings><add key=\"servers\" value=\"" + a + "," + b + "\" /></appSettings>\n\t<system.web>"));
			dirs.Add(dir);
		}
		// APPS maps /A and /B to the two folders. The host is first probed on A, and it is killed
		// when the using block ends, before the folders are deleted below.
		using (new HostFixture("/A:" + dirs[0] + "/,/B:" + dirs[1] + "/", port, "/A/ChatWebService.asmx"))
		{
			string ann = "ann" + port, bob = "bob" + port;
			ChatTests.CallService(a, "EnterRoom", "NickName", ann, "Room", "lobby");
			// B's reply to bob entering the lobby must list ann, who entered through A.
			var (_, reply) = ChatTests.CallService(b, "EnterRoom", "NickName", bob, "Room", "lobby");
			Assert.Contains("<string>" + ann + "</string>", reply);
			Assert.Single(Regex.Matches(ChatTests.CallService(a, "GetMessages", "NickName", ann).Item2, bob + " has joined."));
			ChatTests.CallService(a, "SendMessage", "NickName", ann, "Msg", "hi from A", "Room", "lobby", "toNickName", "");
			Assert.Contains(ann + " says: hi from A", ChatTests.CallService(b, "GetMessages", "NickName", bob).Item2);
			var servers = ChatTests.CallService(a, "GetServers").Item2;
			// One user on each side: ann on A and bob on B.
			Assert.Contains(a + " (local) [1 users]", servers);
			Assert.Contains(b + " (linked) [1 users]", servers);
		}
		foreach (var dir in dirs) Directory.Delete(dir, true);
	}
}
