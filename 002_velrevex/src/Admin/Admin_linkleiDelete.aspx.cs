/*
 * Deletes by the id query value on every request, with no postback check. It removes one row from
 * linklei and then the row of link that has the same id, shows an alert, and steps back one entry
 * in the browser history.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data.OleDb;

namespace velrevex.Admin
{
	/// <summary>
	/// Admin_linkleiDelete 的摘要说明。
	/// </summary>
	public class Admin_linkleiDelete : System.Web.UI.Page
	{
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["AdminName"]==null)
				Response.Redirect("Admin_Login.aspx");
			string strID=Request.QueryString["id"];
			//将string转换为int类型。
			int ID=Convert.ToInt32(strID.Trim());
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+this.Server.MapPath(dbPath);
			OleDbConnection nwdConn=new OleDbConnection(ConnStr);
			try
			{
				nwdConn.Open();
				string strSql="delete from linklei where id="+ID;
				OleDbCommand gnCommand=new OleDbCommand(strSql,nwdConn);
				gnCommand.ExecuteNonQuery();
				// Reuses the open command; the second statement matches link.id against the same
				// number.
				gnCommand.CommandText="delete from link where id="+ID;
				gnCommand.ExecuteNonQuery();
				Response.Write ("<script>alert('友情分类删除成功');</script>");
				Response.Write("<script>history.go(-1);</script>");
			}
			catch(Exception Exc)
			{ 
				Response.Write(Exc.ToString());
			}
			finally 
			{
				nwdConn.Close();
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
