/*
 * Loads every row of the Article table into a new DataTable through OleDbDataAdapter.Fill. The Jet
 * database file is the dbPath app setting, mapped to a server path.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Configuration;

namespace velrevex.Admin
{
	/// <summary>
	/// search 的摘要说明：返回全部文章，admin_search1 再按标题或内容过滤。
	/// </summary>
	public class search
	{
		public static DataTable selectAllPerson()
		{
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			OleDbConnection conn=new OleDbConnection("Provider=Microsoft.Jet.OleDb.4.0;Data Source="+HttpContext.Current.Server.MapPath(dbPath));
			OleDbDataAdapter ada=new OleDbDataAdapter("select * from Article",conn);
			DataTable dt=new DataTable();
			ada.Fill(dt);
			ada.Dispose();
			return dt;
		}
	}
}
