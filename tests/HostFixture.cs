using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests;

// Starts the real host with the start script on a free loopback port, from fresh databases.
public class HostFixture : IDisposable
{
	public static readonly string Root = FindRoot();
	public readonly int Port;
	// The charset the host's first answer names: a browser reads the Chinese right only with it.
	public string Charset;
	readonly Process host;

	public HostFixture()
	{
		foreach (var part in new[] { "002_velrevex/src", "003_vote/src" })
		{
			var dir = Path.Combine(Root, part);
			if (!Directory.Exists(dir)) continue;
			foreach (var f in Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories))
				if (f.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase)) File.Delete(f);
		}
		Port = FreePort();
		host = Start(null, "/GalviRio/ChatWebService.asmx");
	}

	// A second host serving other applications (vpath:folder/,...) on the given port.
	internal HostFixture(string apps, int port, string probe)
	{
		Port = port;
		host = Start(apps, probe);
	}

	Process Start(string apps, string probe)
	{
		var psi = new ProcessStartInfo(Path.Combine(Root, "start")) { WorkingDirectory = Root, RedirectStandardOutput = true, RedirectStandardError = true };
		psi.Environment["PORT"] = Port.ToString();
		if (apps != null) psi.Environment["APPS"] = apps;
		var host = Process.Start(psi);
		host.OutputDataReceived += (s, e) => { };
		host.ErrorDataReceived += (s, e) => { };
		host.BeginOutputReadLine();
		host.BeginErrorReadLine();
		using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		var until = DateTime.Now.AddMinutes(3);
		while (true)
		{
			if (host.HasExited) throw new Exception("the start script stopped");
			try
			{
				var r = client.GetAsync(Url(probe)).Result;
				Charset = r.Content.Headers.ContentType?.CharSet;
				if (r.StatusCode == HttpStatusCode.OK) break;
			}
			catch (Exception) { }
			if (DateTime.Now > until) throw new TimeoutException("host did not answer");
			Thread.Sleep(500);
		}
		return host;
	}

	// A name no earlier run has used: the databases are kept between the tests of a run.
	public static string Unique(string name) => name + Guid.NewGuid().ToString("N").Substring(0, 6);

	public string Url(string path) => "http://127.0.0.1:" + Port + path;

	public Browser Browser() => new Browser(this);

	public void Dispose()
	{
		try { host.Kill(true); host.WaitForExit(10000); } catch (Exception) { }
	}

	internal static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	static string FindRoot()
	{
		var dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Enterprise.sln"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}
}

[CollectionDefinition("host")]
public class HostCollection : ICollectionFixture<HostFixture> { }

// A browser with its own cookies: GET a page, post its form back with the hidden fields.
public class Browser
{
	readonly HostFixture host;
	public readonly HttpClient Client;
	public string Body;
	public Uri Location;
	public HttpStatusCode Status;

	public Browser(HostFixture host)
	{
		this.host = host;
		Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromSeconds(100) };
	}

	public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, host.Url(path)));

	public string Post(string path, IEnumerable<KeyValuePair<string, string>> fields) =>
		Send(new HttpRequestMessage(HttpMethod.Post, host.Url(path)) { Content = new FormUrlEncodedContent(fields) });

	public string Post(string path, HttpContent content) =>
		Send(new HttpRequestMessage(HttpMethod.Post, host.Url(path)) { Content = content });

	// Posts the current page's form back: its hidden fields, then the given fields (a button's name among them).
	public string PostBack(params string[] nameValues) => Post(Location.PathAndQuery, Merge(HiddenFields(Body), nameValues));

	// Posts the current page's whole form as a browser does, with the given fields changed (a button's name among them).
	public string Submit(params string[] nameValues) => Post(Location.PathAndQuery, Merge(FormFields(Body), nameValues));

	// The same, as multipart/form-data with a small file chosen in the given file field.
	public string Upload(string fileField, string fileName, params string[] nameValues)
	{
		var content = new MultipartFormDataContent();
		foreach (var f in Merge(FormFields(Body), nameValues)) content.Add(new StringContent(f.Value), f.Key);
		content.Add(new ByteArrayContent(new byte[] { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 1, 0, 1, 0 }), fileField, fileName);
		return Post(Location.PathAndQuery, content);
	}

	static List<KeyValuePair<string, string>> Merge(List<KeyValuePair<string, string>> fields, string[] nameValues)
	{
		for (int i = 0; i < nameValues.Length; i += 2)
		{
			fields.RemoveAll(f => f.Key == nameValues[i]);
			fields.Add(new KeyValuePair<string, string>(nameValues[i], nameValues[i + 1]));
		}
		return fields;
	}

	// The form's fields as a browser posts them: hidden and text fields, text areas, the chosen option
	// of each list, the checked radio buttons and boxes.
	public static List<KeyValuePair<string, string>> FormFields(string html)
	{
		var list = new List<KeyValuePair<string, string>>();
		string Attr(string tag, string name) => WebUtility.HtmlDecode(Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"").Groups[1].Value);
		foreach (Match m in Regex.Matches(html, "<input[^>]*>"))
		{
			string type = Attr(m.Value, "type"), name = Attr(m.Value, "name");
			if (type == "text" || type == "password" || type == "hidden")
				list.Add(new(name, Attr(m.Value, "value")));
			else if ((type == "radio" || type == "checkbox") && m.Value.Contains("checked"))
			{
				if (type == "radio") list.RemoveAll(f => f.Key == name);
				list.Add(new(name, m.Value.Contains(" value=") ? Attr(m.Value, "value") : "on"));
			}
		}
		foreach (Match m in Regex.Matches(html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
		{
			var option = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
			if (!option.Success) option = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"");
			if (option.Success) list.Add(new(m.Groups[1].Value, WebUtility.HtmlDecode(option.Groups[1].Value)));
		}
		foreach (Match m in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
			list.Add(new(m.Groups[1].Value, WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "^\r?\n", ""))));
		return list;
	}

	public static List<KeyValuePair<string, string>> HiddenFields(string html)
	{
		var list = new List<KeyValuePair<string, string>>();
		foreach (Match m in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
		{
			var name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
			var value = Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value;
			list.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(value)));
		}
		return list;
	}

	string Send(HttpRequestMessage request)
	{
		var response = Client.Send(request);
		Status = response.StatusCode;
		Location = response.RequestMessage.RequestUri;
		Body = response.Content.ReadAsStringAsync().Result;
		return Body;
	}
}
