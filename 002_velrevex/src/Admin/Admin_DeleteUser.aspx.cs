/*
 * Deletes one Admin row by the ID query value. The request needs an AdminName in the session, and
 * then either a Purview of "1" or an AdminID equal to the ID being deleted.
 */
namespace velrevex.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Configuration;  

	public class Admin_DeleteUser : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["AdminName"] == null)
				Response.Redirect("Admin_Login.aspx");
			//只有系统管理员可以删除别的用户
			if(Convert.ToString(Session["Purview"]) != "1" && Convert.ToString(Session["AdminID"]) != Request.QueryString["ID"])
				Response.Redirect("Admin_Login.aspx");
			// The rights check above compares the raw query string, before this Trim; for a
			// session with Purview "2" and AdminID "7", only ID=7 gets past it.
			string Sid = Request.QueryString["ID"];
			int Did = Convert.ToInt32(Sid.Trim());
			string dbPath = ConfigurationSettings.AppSettings["dbPath"];
			string connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
			OleDbConnection Conn = new OleDbConnection(connectionString);
			try
			{
				Conn.Open();
				// The Admin row is removed by its numeric ID, and the alert is written whether or
				// not a row matched.
				String strSql = "delete from Admin where ID=" +Did;
				OleDbCommand cmd = new OleDbCommand(strSql,Conn);
				cmd.ExecuteNonQuery();
				Response.Write("<script>alert('删除成功');</script>"); 
				Response.Write("<script>history.go(-1);</script>");
			}
			catch(Exception e1)
			{
				Response.Write(e1.ToString());
			}
			finally
			{
				Conn.Close();
			}
		}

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
