/*
 * Base page that gives derived pages protected ADO fields and an unopened Jet connection. The
 * connection string is built from the dbPath setting.
 */
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Configuration;
namespace velrevex.Admin	
{
	/// <summary>
	/// Basic_class 的摘要说明。
	/// </summary>
	public class Basic_class : System.Web.UI.Page
	{
		static public OleDbConnection CreateConnection()
		{
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			// Server.MapPath is reached through HttpContext.Current, so this only works while a
			// request is being handled.
			return new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(dbPath));
		}
		protected OleDbCommand mycmd;
		protected OleDbCommand cmd;
		protected OleDbDataReader dr;
		
		protected OleDbDataAdapter Adp;
		protected OleDbDataAdapter Cmd;
		protected DataSet ds;
		/// <summary>
		/// Each new instance gets its own connection from CreateConnection; the instance must open
		/// and close Con itself.
		/// </summary>
		protected OleDbConnection Con=CreateConnection();

		public Basic_class()
		{
	 
		}
	}
}
