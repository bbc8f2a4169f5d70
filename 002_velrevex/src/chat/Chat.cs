/*
 * Returns a channel's messages joined by <br>, read while the application lock is held. They are
 * kept as an ArrayList in Application under "Chat_" plus the channel name, and a missing list
 * gives an empty string.
 */
namespace velrevex.chat
{
	using System;
	using System.Collections;
	using System.Web;

	/// <summary>
	/// Chat 的摘要说明：每个频道的聊天记录保存在 Application 中。
	/// </summary>
	public class Chat
	{
		public static string GetAllMessages(string channel)
		{
			HttpApplicationState app=HttpContext.Current.Application;
			app.Lock();
			try
			{
				ArrayList messages=(ArrayList)app["Chat_"+channel];
				if(messages==null)
					return "";
				return String.Join("<br>",(string[])messages.ToArray(typeof(string)));
			}
			finally
			{
				app.UnLock();
			}
		}
	}
}
