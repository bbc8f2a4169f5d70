/*
 * Admin-only page that deletes one guestbook row. A request without an AdminName session value is
 * sent to the login page. Otherwise the id query value is parsed to an integer and used in a
 * DELETE against the lyb table. On success it writes an alert and a script that steps the browser
 * back one history entry; on failure it writes the exception text.
 */
namespace velrevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;

	/// <summary>
	///		guestbook_del 的摘要说明。
	/// </summary>
	public class guestbook_del : System.Web.UI.Page
	{

		#region   删除留言

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Session["AdminName"]==null)
				Response.Redirect("Admin/Admin_Login.aspx");

			string id= Request.QueryString["id"];


			// A missing id makes Trim throw, and non-numeric text makes ToInt32 throw. Both happen
			// outside the try, so no connection is opened.
			int LyID =Convert.ToInt32(id.Trim());
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["lyb"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			try
			{

				objConn.Open();
				// LyID is an int, so the query holds only the parsed number: an id of " 42 " gives
				// "delete from lyb where id=42".
				string strSQL = "delete from lyb where id=" + LyID ; 
				OleDbCommand objCmd = new OleDbCommand(strSQL , objConn);
				// 创建指定的OleDbCommand对象的动态记录集
				objCmd.ExecuteNonQuery();
				Response.Write("<script>alert('删除成功');</script>");
				// Written after the alert, so the browser returns to the previous page once the
				// alert is dismissed.
				Response.Write("<script>history.go(-1);</script>");
			}
			catch (Exception ex)
			{
				Response.Write(ex.ToString());
			}
			finally
			{
				objConn.Close();
			}
		}
		#endregion
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		///	</summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
