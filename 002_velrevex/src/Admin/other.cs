using System;
using System.Web;

namespace velrevex.Admin
{
	/// <summary>
	/// other 的摘要说明：Admin_Login 记录登录日志时取客户端 IP。
	/// </summary>
	public class other
	{
		public string getip()
		{
			return HttpContext.Current.Request.UserHostAddress;
		}
	}
}
