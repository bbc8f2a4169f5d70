/*
 * Drives the chat web service through the shared host fixture, posting form fields to each ASMX
 * method (and SOAP envelopes in one test), then checks status codes and reply text. CallService
 * turns name/value pairs into a form post and HTML-decodes the reply. Call fixes it to this
 * service, and Ok also asserts a 200 status. Each test takes its rooms and nicknames from Unique
 * and mostly asserts about those names, since the service keeps people and message queues between
 * calls. Tests in the "host" collection share one fixture, and xUnit runs them one after another.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Enterprise.Tests.HostFixture;

namespace Enterprise.Tests;

// 001_GalviRio: the chat web service, called over HTTP POST (and SOAP) through the running host.
[Collection("host")]
public class ChatTests
{
	readonly HostFixture host;
	public ChatTests(HostFixture host) { this.host = host; }

	(HttpStatusCode, string) Call(string method, params string[] nameValues) => CallService(host.Url("/GalviRio/ChatWebService.asmx"), method, nameValues);

	/// <summary>
	/// Reads nameValues as alternating name and value, so ("NickName","ann","Room","r") posts
	/// NickName=ann&amp;Room=r to service/method, and an odd count throws on the missing value. The
	/// reply is HTML-decoded so that text escaped inside the XML can be matched as plain text. Both
	/// calls block on Result.
	/// </summary>
	internal static (HttpStatusCode, string) CallService(string service, string method, params string[] nameValues)
	{
		var fields = new List<KeyValuePair<string, string>>();
		for (int i = 0; i < nameValues.Length; i += 2) fields.Add(new(nameValues[i], nameValues[i + 1]));
		using var client = new HttpClient();
		var r = client.PostAsync(service + "/" + method, new FormUrlEncodedContent(fields)).Result;
		return (r.StatusCode, WebUtility.HtmlDecode(r.Content.ReadAsStringAsync().Result));
	}

	/// <summary>
	/// Passes the body as the assertion message, so a failing call shows the service's error text.
	/// </summary>
	string Ok(string method, params string[] nameValues)
	{
		var (status, body) = Call(method, nameValues);
		Assert.True(status == HttpStatusCode.OK, method + ": " + body);
		return body;
	}

	[Fact]
	public void EnterRoomListsPeopleAndRoomsAndRefusesTakenNamesAndBlankRooms()
	{
		string room = Unique("room"), ann = Unique("ann"), bob = Unique("bob");
		var reply = Ok("EnterRoom", "NickName", ann, "Room", room);
		Assert.Contains(ann, reply);
		Assert.Contains(room, reply);
		reply = Ok("EnterRoom", "NickName", bob, "Room", room);
		Assert.Contains(ann, reply);
		Assert.Contains(bob, reply);
		Assert.Contains(bob + " has joined.", Ok("GetMessages", "NickName", ann));

		// A refused EnterRoom must give a non-200 status with the reason in the body.
		var (status, body) = Call("EnterRoom", "NickName", ann, "Room", room);
		Assert.NotEqual(HttpStatusCode.OK, status);
		Assert.Contains("NickName Already Exists", body);
		// names differ from the people's only in case
		(status, body) = Call("EnterRoom", "NickName", ann.ToUpper(), "Room", room);
		Assert.Contains("NickName Already Exists", body);
		(status, body) = Call("EnterRoom", "NickName", Unique("cy"), "Room", " ");
		Assert.NotEqual(HttpStatusCode.OK, status);
		Assert.Contains("Sorry invalid room name.", body);
		// the service still answers after a refused call
		Assert.Contains(ann, Ok("GetMessages", "NickName", bob));
	}

	[Fact]
	public void TalkReachesTheRoomOnly()
	{
		string room = Unique("room"), other = Unique("room"), ann = Unique("ann"), bob = Unique("bob"), cy = Unique("cy");
		Ok("EnterRoom", "NickName", ann, "Room", room);
		Ok("EnterRoom", "NickName", bob, "Room", room);
		Ok("EnterRoom", "NickName", cy, "Room", other);
		var own = Ok("SendMessage", "NickName", ann, "Msg", "hello all", "Room", room, "toNickName", "");
		// The sender's own reply echoes the line after a bracketed prefix of any text, as in
		// "[anything] ann says: hello all".
		Assert.Matches(@"\[[^\]]+\] " + ann + " says: hello all", own);
		Assert.Contains(ann + " says: hello all", Ok("GetMessages", "NickName", bob));
		// cy is in another room, so the room message must not reach cy's queue.
		Assert.DoesNotContain("hello all", Ok("GetMessages", "NickName", cy));
	}

	[Fact]
	public void PrivateMessageReachesOnlyThatPerson()
	{
		string room = Unique("room"), ann = Unique("ann"), bob = Unique("bob"), cy = Unique("cy");
		Ok("EnterRoom", "NickName", ann, "Room", room);
		Ok("EnterRoom", "NickName", bob, "Room", room);
		Ok("EnterRoom", "NickName", cy, "Room", room);
		Ok("SendMessage", "NickName", ann, "Msg", "psst", "Room", room, "toNickName", bob);
		// bob receives the private message as "*ann* messaged you: psst", while cy, in the same
		// room, receives none of it.
		Assert.Contains("*" + ann + "* messaged you: psst", Ok("GetMessages", "NickName", bob));
		Assert.DoesNotContain("psst", Ok("GetMessages", "NickName", cy));
	}

	[Fact]
	public void GetMessagesClearsTheQueueAndRefusesUnknownNames()
	{
		string room = Unique("room"), ann = Unique("ann"), bob = Unique("bob");
		Ok("EnterRoom", "NickName", ann, "Room", room);
		Ok("EnterRoom", "NickName", bob, "Room", room);
		Assert.Contains(bob + " has joined.", Ok("GetMessages", "NickName", ann));
		// The second read finds no join notice, which shows that a read empties the caller's
		// queue.
		Assert.DoesNotContain("has joined", Ok("GetMessages", "NickName", ann));
		var (status, body) = Call("GetMessages", "NickName", Unique("nobody"));
		Assert.NotEqual(HttpStatusCode.OK, status);
		Assert.Contains("Unknown user", body);
	}

	[Fact]
	public void ReEnterRoomMovesThePerson()
	{
		string room = Unique("room"), other = Unique("room"), ann = Unique("ann"), bob = Unique("bob"), cy = Unique("cy");
		Ok("EnterRoom", "NickName", ann, "Room", room);
		Ok("EnterRoom", "NickName", bob, "Room", room);
		Ok("EnterRoom", "NickName", cy, "Room", other);
		// Draining bob's and cy's queues first means that the notices found below can only come
		// from the move itself.
		Ok("GetMessages", "NickName", bob);
		Ok("GetMessages", "NickName", cy);
		Ok("ReEnterRoom", "NickName", ann, "Room", other);
		Assert.Contains(ann + " has left.", Ok("GetMessages", "NickName", bob));
		Assert.Contains(ann + " has joined.", Ok("GetMessages", "NickName", cy));
		// GetPerson now reports the new room.
		Assert.Contains(other, Ok("GetPerson", "NickName", ann));
	}

	[Fact]
	public void LeaveRoomRemovesThePerson()
	{
		string room = Unique("room"), ann = Unique("ann"), bob = Unique("bob");
		Ok("EnterRoom", "NickName", ann, "Room", room);
		Ok("EnterRoom", "NickName", bob, "Room", room);
		Ok("LeaveRoom", "NickName", ann);
		var reply = Ok("GetMessages", "NickName", bob);
		Assert.Contains(ann + " has left.", reply);
		// The reply lists people as <string> elements, so ann no longer appearing as one shows she
		// left the room's list.
		Assert.DoesNotContain("<string>" + ann + "</string>", reply);
	}

	[Fact]
	public void GetPersonAndIsUserActiveOverSoap()
	{
		string room = Unique("room"), ann = Unique("ann");
		Ok("EnterRoom", "NickName", ann, "Room", room);
		using var client = new HttpClient();
		// Wraps the call in a SOAP 1.1 envelope, with the method element in the service's
		// namespace and a matching SOAPAction header, and asserts a success status.
		string Soap(string method, string inner)
		{
			var envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" + method + " xmlns=\"http://tempuri.org/\">" + inner + "</" + method + "></soap:Body></soap:Envelope>";
			var content = new StringContent(envelope, System.Text.Encoding.UTF8, "text/xml");
			content.Headers.Add("SOAPAction", "\"http://tempuri.org/" + method + "\"");
			var r = client.PostAsync(host.Url("/GalviRio/ChatWebService.asmx"), content).Result;
			var body = r.Content.ReadAsStringAsync().Result;
			Assert.True(r.IsSuccessStatusCode, body);
			return body;
		}
		var person = Soap("GetPerson", "<NickName>" + ann + "</NickName>");
		Assert.Contains("<NickName>" + ann + "</NickName>", person);
		Assert.Contains("<CurrentRoom>" + room + "</CurrentRoom>", person);
		Soap("IsUserActive", "<NickName>" + ann + "</NickName>");
		// After IsUserActive the service still serves ann's queue, and the reply names her.
		Assert.Contains(ann, Ok("GetMessages", "NickName", ann));
		// a nickname that is not (or no longer) there is no error
		string gone = Unique("gone");
		Assert.DoesNotContain("<NickName>", Soap("GetPerson", "<NickName>" + gone + "</NickName>"));
		Soap("IsUserActive", "<NickName>" + gone + "</NickName>");
	}

	[Fact]
	public void ServerListCountsAndReset()
	{
		Ok("EnterRoom", "NickName", Unique("ann"), "Room", Unique("room"));
		var servers = Ok("GetServers");
		// Reads N from "(local) [N users]", so "(local) [3 users]" gives 3; with no match the
		// group is empty and int.Parse throws.
		var count = int.Parse(Regex.Match(servers, @"\(local\) \[(\d+) users\]").Groups[1].Value);
		Assert.True(count >= 1, servers);
		// GetServer for this service's address must report the same count as an int element.
		Assert.Matches(">" + count + "</int>", Ok("GetServer", "serverurl", "ChatWebService.asmx"));
		// ClearServer resets the local server to zero users, whatever earlier tests left behind.
		Ok("ClearServer");
		Assert.Contains("(local) [0 users]", Ok("GetServers"));
	}
}
