/*
 * Runs a multi-room chat whose users are Person objects kept in ASP.NET application state, keyed
 * by nickname. Clients enter a room, post with SendMessage and poll GetMessages. Each post is
 * appended as a text line to the MsgQueue of every recipient, and a user's queue is handed back
 * and emptied on that user's next send or poll. Servers listed in the "servers" app setting are
 * kept in step: each locally originated entry and message is sent as an HTTP GET to the AC_
 * variants on the other servers, which record the origin host in ServerURL and do not forward
 * again. Most entry points first call CheckPersonList to drop idle users, and reads and writes of
 * the shared state are done under Application.Lock.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Net;
using System.Configuration;

namespace GalviRio
{
	[WebService]
	public class ChatWebService : System.Web.Services.WebService
	{
		/// <summary>
		/// Snapshot of a user returned by GetPerson; it leaves out the pending message queue.
		/// </summary>
		public class APerson
		{
			public string NickName;
			public string ServerURL;
			public string CurrentRoom;
			public DateTime LastAccessTime;
		}

		/// <summary>
		/// Per-user record stored in application state under its nickname.
		/// </summary>
		public class Person
		{
			public string NickName;
			/// <summary>
			/// Pending lines, each "[time] ..." ending in "\n"; emptied when handed out by
			/// SendMessage or GetMessages.
			/// </summary>
			public string MsgQueue;
			/// <summary>
			/// Uppercased host of the server the user entered through; GetPersonCount counts users
			/// per server by it.
			/// </summary>
			public string ServerURL;
			public string CurrentRoom;
			/// <summary>
			/// Refreshed on each send or poll; CheckPersonList removes the user once this is three
			/// or more whole minutes old.
			/// </summary>
			public DateTime LastAccessTime;

			public Person(string NickName, string Room, string ServerURL)
			{
				this.NickName = NickName;
				CurrentRoom = Room;
				this.ServerURL = ServerURL;
				LastAccessTime = System.DateTime.Now;
			}
		}
		/// <summary>
		/// Reply to clients: the drained messages, the nicknames in the room and the list of
		/// occupied rooms.
		/// </summary>
		public class Message
		{
			public string Messages;
			public string[] PersonArray;
			public string[] RoomArray;
		}

        /// <summary>
        /// Returns the base URLs of all linked servers, this one included. With no "servers"
        /// setting only the current request URL is returned. Otherwise the setting is split on
        /// commas without trimming, so "a, b" yields "a" and " b". Each entry is used as a prefix
        /// for "/AC_EnterRoom" and "/AC_SendMessage", and is matched to this host by an uppercase
        /// substring search.
        /// </summary>
        private string[] GetServerArray()
        {
            if (ConfigurationSettings.AppSettings["servers"]==null)
            {
                string[] oneserver=new string[1];
                oneserver[0]=this.Context.Request.Url.ToString();
                return oneserver;
            }
            else
            {
                string serversString=ConfigurationSettings.AppSettings["servers"];
                return serversString.Split(new Char[]{','});
            }
        }

		[WebMethod]
		public void ClearServer()
		{
			// Clearing removes all application state, so every user on this server is dropped;
			// only the local machine may do it.
			if (!this.Context.Request.IsLocal)
			{
				throw new Exception("Sorry, only this server's own machine may clear it.");
			}
			Application.Lock();
			Application.Clear();
			Application.UnLock();
		}

		/// <summary>
		/// Returns the user count of the configured server whose URL contains serverurl, ignoring
		/// case. If several servers match, the last one's count wins; with no match the result is
		/// 0.
		/// </summary>
		[WebMethod]
		public int GetServer(string serverurl)
		{
			CheckPersonList();
			int aNumber=0;
			string[] serverArray=GetServerArray();
			for(int a=0;a<serverArray.Length;a++)
			{
				if (serverArray[a].ToString().ToUpper().IndexOf(serverurl.ToUpper()) != -1)
				{
					aNumber=GetPersonCount(serverArray[a]);
				}
			}
			return aNumber;
		}

		[WebMethod]
		public string[] GetServers()
		{
			CheckPersonList();
			string[] serverArray=GetServerArray();
			for(int a=0;a<serverArray.Length;a++)
			{
				if ((serverArray[a].ToString().ToUpper().IndexOf(this.Context.Request.Url.Host.ToString().ToUpper()) != -1))
				{
					serverArray[a]=serverArray[a] + " (local) [" + GetPersonCount(serverArray[a]) + " users]";
				}
				else
				{
					serverArray[a]=serverArray[a] + " (linked) [" + GetPersonCount(serverArray[a]) + " users]";
				}
			}
			return serverArray;
		}

		private int GetPersonCount(string daserver)
		{
			int aNumber=0;
			Application.Lock();
			string[] keyArray=Application.AllKeys;

			for(int a=0;a<keyArray.Length;a++)
			{
				if (Application[keyArray[a]] is Person)
				{
					Person currentperson=(Person)Application[keyArray[a]];
					// The stored ServerURL is an uppercase host, so a server URL containing
					// "HOSTA" counts the users who entered through HOSTA.
					if ((currentperson.ServerURL.Length!=0) && (daserver.ToUpper().IndexOf(currentperson.ServerURL) != -1))
					{
						aNumber+=1;
					}
				}
			}
			Application.UnLock();
			return aNumber;
		}

		/// <summary>
		/// Entry point for local clients. It records this host as the user's server, which also
		/// makes the call forward the entry to the other servers.
		/// </summary>
		[WebMethod]
		public Message EnterRoom(string NickName, string Room)
		{
			return EnterRoom(NickName, Room, this.Context.Request.Url.Host.ToString().ToUpper());
		}

		/// <summary>
		/// Moves an existing user to another room, posting "has left" to the old room and "has
		/// joined" to the new one. An unknown nickname is entered as a new user instead.
		/// </summary>
		[WebMethod]
		public Message ReEnterRoom(string NickName, string Room)
		{
			Application.Lock();
			string[] keyArray=Application.AllKeys;
			bool personfound=true;
			// True only when NickName is among the keys.
			if ((keyArray.Length > 0 && Array.IndexOf(keyArray, NickName) == -1) || (keyArray.Length==0))
			{
				personfound=false;
			}


			if(personfound==true)
			{
				Person person = (Person)Application[NickName];
				// Sent before CurrentRoom changes, so the departure goes to the old room.
				SendMessage(NickName, "" + NickName + " has left.", person.CurrentRoom, "", this.Context.Request.Url.Host.ToString().ToUpper(), "move");
				person.CurrentRoom=Room;
				Message amessage=new Message();
				amessage.PersonArray=GetPersonArray(Room);
				amessage.RoomArray=GetRoomArray();
				// Unlocked before the join announcement, which takes the lock itself.
				Application.UnLock();
				SendMessage(NickName, "" + NickName + " has joined.", Room, "", this.Context.Request.Url.Host.ToString().ToUpper(), "move");
				return amessage;
			}
			Application.UnLock();
			return EnterRoom(NickName, Room, this.Context.Request.Url.Host.ToString().ToUpper());
		}


		/// <summary>
		/// MessageName gives this overload its own web name, AC_EnterRoom, which other servers call
		/// when forwarding an entry.
		/// </summary>
		[WebMethod(MessageName="AC_EnterRoom")]
		public Message EnterRoom(string NickName, string Room, string ServerURL)
		{
			CheckPersonList();
			Application.Lock();
			string[] keyArray=Application.AllKeys;
			// Nicknames must be unique across the application state, so a duplicate entry is
			// rejected.
			if (keyArray.Length > 0 && Application[NickName] != null)
			{
				throw new Exception("NickName Already Exists. Please choose another name.");
			}

			if(Room.Trim().Length==0)
			{
				throw new Exception("Sorry invalid room name.");
			}

			if (ServerURL==null)
			{
				ServerURL=this.Context.Request.Url.Host.ToString().ToUpper();
			}

			Person person = new Person(NickName, Room,ServerURL);

			Application.Add(NickName, person);
			Application.UnLock();


			// Only an entry that originated here is forwarded. Forwarded calls carry another host
			// in ServerURL, so the receiving server does not forward them again.
			if (ServerURL==this.Context.Request.Url.Host.ToString().ToUpper())
			{
				string[] serverArray=GetServerArray();
				for(int a=0;a<serverArray.Length;a++)
				{
					string thehost=this.Context.Request.Url.Host.ToString().ToUpper();
					string destinationhost=serverArray[a].ToString();
					// Skips the entry for this host. A server that cannot be reached is ignored,
					// so the local entry still succeeds.
					if (destinationhost.ToUpper().IndexOf(thehost) == -1)
					{
						try
						{
							//syncronize the servers
							System.Uri uri = new System.Uri(serverArray[a] + "/AC_EnterRoom?NickName=" + HttpUtility.UrlEncode(NickName) + "&Room=" + HttpUtility.UrlEncode(Room) + "&ServerURL=" + HttpUtility.UrlEncode(ServerURL));
							System.Net.HttpWebRequest request=(HttpWebRequest)System.Net.WebRequest.Create(uri);
							System.Net.HttpWebResponse response=(HttpWebResponse)request.GetResponse();
							response.Close();
						}
						catch
						{
						}
					}
				}
				// the announcement is relayed to the linked servers by SendMessage
				SendMessage(NickName, "" + NickName + " has joined.", Room, "", ServerURL, "move");
			}

			Message amessage=new Message();
			amessage.PersonArray=GetPersonArray(Room);
			amessage.RoomArray=GetRoomArray();
			return amessage;
		}

		[WebMethod]
		public Message SendMessage(string NickName, string Msg, string Room, string toNickName)
		{
			return SendMessage(NickName, Msg, Room, toNickName, this.Context.Request.Url.Host.ToString().ToUpper(), "talk");
		}

		/// <summary>
		/// Does the delivery for every post and announcement. Status "move" queues Msg as it is,
		/// for join and leave lines; any other status adds the "NickName says:" prefix. An empty
		/// toNickName broadcasts to everyone in Room; otherwise only the user with that nickname
		/// gets a "*NickName* messaged you:" line.
		/// </summary>
		[WebMethod(MessageName="AC_SendMessage")]
		public Message SendMessage(string NickName, string Msg, string Room, string toNickName, string ServerURL, string Status)
		{
			CheckPersonList();
			Application.Lock();
			string[] keyArray=Application.AllKeys;

			// A sender unknown here, e.g. one dropped after idling, is entered into Room first.
			if (keyArray.Length == 0 || Array.IndexOf(keyArray, NickName) == -1)
			{
				ReEnterRoom(NickName, Room);
			}

			if (ServerURL==null)
			{
				ServerURL=this.Context.Request.Url.Host.ToString().ToUpper();
			}

			Message MessageReply=new Message();
			MessageReply.PersonArray=GetPersonArray(Room);
			MessageReply.RoomArray=GetRoomArray();
			// The sender is handled in the same pass. Its own broadcast is queued first, then its
			// whole queue goes into the reply and is emptied. Example: A says "hi" in room R while
			// B is there; B's queue gets "[time] A says: hi", and A's reply carries the same line.
			for(int i=0;i<keyArray.Length;i++)
			{
				if (Application[keyArray[i]] is Person)
				{
					Person person = (Person)Application[keyArray[i]];
					if (person.NickName == toNickName)
					{
						person.MsgQueue += "[" + System.DateTime.Now.ToShortTimeString() + "] *" + NickName + "* messaged you: " + Msg + "\n";
					}
					else if (toNickName.Length == 0)
					{
						if(person.CurrentRoom==Room)
						{
							if (Status=="move")
							{
								person.MsgQueue += "[" + System.DateTime.Now.ToShortTimeString() + "] " + Msg + "\n";
							}
							else
							{
								person.MsgQueue += "[" + System.DateTime.Now.ToShortTimeString() + "] " + NickName + " says: " + Msg + "\n";
							}
						}
					}
					if (person.NickName == NickName)
					{
						MessageReply.Messages=person.MsgQueue;
						person.MsgQueue="";
						person.LastAccessTime=System.DateTime.Now;
						// Posting to a room also moves the sender into it.
						person.CurrentRoom=Room;
					}

				}

			}

			Application.UnLock();


			// Forwarded like EnterRoom: only messages that originated here go to the other
			// servers, as GET requests to AC_SendMessage with every parameter URL-encoded.
			if (ServerURL==this.Context.Request.Url.Host.ToString().ToUpper())
			{
				string[] serverArray=GetServerArray();
				for(int a=0;a<serverArray.Length;a++)
				{
					string thehost=this.Context.Request.Url.Host.ToString().ToUpper();
					string destinationhost=serverArray[a].ToString();
					if (destinationhost.ToUpper().IndexOf(thehost) == -1)
					{
						try
						{
							//syncronize the servers
							System.Uri uri = new System.Uri(serverArray[a] + "/AC_SendMessage?NickName=" + HttpUtility.UrlEncode(NickName) + "&Msg=" + HttpUtility.UrlEncode(Msg) + "&Room=" + HttpUtility.UrlEncode(Room) + "&toNickName=" + HttpUtility.UrlEncode(toNickName) + "&ServerURL=" + HttpUtility.UrlEncode(ServerURL) + "&Status=" + HttpUtility.UrlEncode(Status));
							System.Net.HttpWebRequest request=(HttpWebRequest)System.Net.WebRequest.Create(uri);
							System.Net.HttpWebResponse response=(HttpWebResponse)request.GetResponse();
							response.Close();
						}
						catch
						{
						}
					}
				}
			}


			return MessageReply;
		}

		/// <summary>
		/// Polled by clients. It returns and empties the user's queue and refreshes LastAccessTime,
		/// which keeps the user from being dropped as idle.
		/// </summary>
		[WebMethod]
		public Message GetMessages(string NickName)
		{
			//check to see if anyone hasnt been active, if so, remove from the user list
			CheckPersonList();
			Application.Lock();
			string[] keyArray=Application.AllKeys;

			if (keyArray.Length == 0 || Array.IndexOf(keyArray, NickName) == -1)
			{
				throw new Exception("Unknown user. Please refresh the page and login again.");
			}
			Person person=(Person)Application[NickName];

						Message MessageReply=new Message();
			MessageReply.PersonArray=GetPersonArray(person.CurrentRoom);
			MessageReply.RoomArray=GetRoomArray();
			MessageReply.Messages=person.MsgQueue;
			person.MsgQueue="";
			person.LastAccessTime=System.DateTime.Now;


			Application.UnLock();
			return MessageReply;
		}

		/// <summary>
		/// Returns each distinct room that at least one user is in, in the order first met; a room
		/// with no users does not appear.
		/// </summary>
		public string[] GetRoomArray()
		{
			Application.Lock();
			string[] keyArray=Application.AllKeys;

			ArrayList roomArray = new ArrayList();
			for(int i=0;i<keyArray.Length;i++)
			{
				if (Application[keyArray[i]] is Person)
				{
					Person person = (Person)Application[keyArray[i]];
					if (!roomArray.Contains(person.CurrentRoom))
					{
						roomArray.Add(person.CurrentRoom);	
					}					
				}
			}
			Application.UnLock();
			string[] returnArray = new string[roomArray.Count];
			for(int i=0;i<returnArray.Length;i++)
			{
				returnArray[i]=(string)roomArray[i];
			}
			return returnArray;
		}

		/// <summary>
		/// Returns the keys, i.e. the nicknames, of users whose CurrentRoom equals Room exactly,
		/// with case counting.
		/// </summary>
		public string[] GetPersonArray(string Room)
		{
			Application.Lock();
			string[] keyArray=Application.AllKeys;

			ArrayList personArray = new ArrayList();
			for(int i=0;i<keyArray.Length;i++)
			{
				if (Application[keyArray[i]] is Person)
				{
					Person person = (Person)Application[keyArray[i]];
					if (person.CurrentRoom==Room)
					{
						personArray.Add(keyArray[i]);	
					}					
				}
			}
			Application.UnLock();
			string[] returnArray = new string[personArray.Count];
			for(int i=0;i<returnArray.Length;i++)
			{
				returnArray[i]=(string)personArray[i];
			}
			return returnArray;
		}

		[WebMethod]
		public APerson GetPerson(string NickName)
		{
			Application.Lock();
			Person person = (Person)Application[NickName];
			Application.UnLock();
			// An unknown nickname gives null rather than an exception.
			if (person==null)
			{
				return null;
			}
			APerson aperson=new APerson();
			aperson.LastAccessTime=person.LastAccessTime;
			aperson.NickName=person.NickName;
			aperson.CurrentRoom=person.CurrentRoom;
			aperson.ServerURL=person.ServerURL;
			return aperson;
		}

		[WebMethod]
		public void LeaveRoom(string NickName)
		{
			Application.Lock();
			string[] keyArray=Application.AllKeys;
			for(int i=0;i<keyArray.Length;i++)
			{
				if (Application[keyArray[i]] is Person)
				{
					Person person = (Person)Application[keyArray[i]];
					if (person.NickName == NickName)
					{
						// Announced while the user is still present, before the entry is removed.
						SendMessage(NickName, "" + NickName + " has left.", person.CurrentRoom, "", this.Context.Request.Url.Host.ToString().ToUpper(), "move");	
						Application.Remove(NickName);
					}
				}
			}
			Application.UnLock();
		}

		[WebMethod]
		public void IsUserActive(string NickName)
		{
			// Checks only this user. A nickname that is not present is left alone.
			CheckPersonList(NickName);
		}

		private void CheckPersonList()
		{
			CheckPersonList("");
		}

		/// <summary>
		/// Removes users idle for three or more whole minutes. Elapsed minutes are floored before
		/// the comparison with 2, so 2.9 minutes gives 2 and the user is kept, while 3.0 gives 3
		/// and the user is removed. With a nickname only that entry is checked; an empty nickname
		/// checks every Person. Keys are collected during the scan and removed after it.
		/// </summary>
		private void CheckPersonList(string NickName)
		{
			Application.Lock();
			string[] keyArray=Application.AllKeys;
			ArrayList toBeRemoved=new ArrayList();
			if (NickName.Length>0)
			{
				Person person=(Person)Application[NickName];
				int numberOfMinutes=person==null ? 0 : Convert.ToInt32(Math.Floor(System.DateTime.Now.Subtract(person.LastAccessTime).TotalMinutes));
				if (numberOfMinutes>2)
				{
					toBeRemoved.Add(NickName);
				}				
			}
			else
			{
				for(int i=0;i<keyArray.Length;i++)
				{
					if (Application[keyArray[i]] is Person)
					{
						Person person = (Person)Application[keyArray[i]];
						int numberOfMinutes=Convert.ToInt32(Math.Floor(System.DateTime.Now.Subtract(person.LastAccessTime).TotalMinutes));
						if (numberOfMinutes>2)
						{
							toBeRemoved.Add(keyArray[i]);
						}
					}
				}
			}
			for(int i=0;i<toBeRemoved.Count;i++)
			{
				Application.Remove((string)toBeRemoved[i]);
			}
			Application.UnLock();
		}
	}
}
