/*
 * Adds one link category. Button1_Click inserts the text of TextBox1 as a new linklei name, shows
 * an alert on success and clears the box for the next entry. Page_Load only checks that an admin
 * is logged in.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace velrevex.Admin
{
	/// <summary>
	/// Admin_linklei 的摘要说明
	/// </summary>
	public class Admin_linklei : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button Button1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["AdminName"]==null)
				Response.Redirect("Admin_Login.aspx");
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
//下面的函数的作用是在数据库中增加一个分类
		private void Button1_Click(object sender, System.EventArgs e)
		{
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+this.Server.MapPath(dbPath);

			OleDbConnection nwdConn=new OleDbConnection(ConnStr);
			try
			{
				nwdConn.Open();
				// The single ? is filled by position from the parameter added below; the
				// parameter's name is not matched.
				string strSql="insert into linklei (name)"
					+"values (?)";
				OleDbCommand gnCommand=new OleDbCommand(strSql,nwdConn);
				gnCommand.Parameters.Add(new OleDbParameter("@name",this.TextBox1.Text));
				
				gnCommand.ExecuteNonQuery();
				Response.Write ("<script>alert('分类成功添加');</script>");
				// The box is cleared only after the insert succeeds, so a failed insert leaves the
				// text in place for another try.
				this.TextBox1.Text="";
			}
			catch(Exception Exc)
			{ 
				// Errors are written into the page as the full exception text, and the connection
				// still closes in finally.
				Response.Write(Exc.ToString());
			}
			finally 
			{
				nwdConn.Close();
			} 
		}
	}
}
