/*
 * Checks an administrator name and password against the admin table. On a match it stores the
 * values the other admin pages read in the session, appends a line to the login log and redirects
 * to the admin index. Submit_Click does all of this; ImageButton1_Click only clears the inputs.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
namespace velrevex.Admin	
{
	/// <summary>
	/// Admin_Login 的摘要说明。
	/// </summary>
	public class Admin_Login : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton Submit;
		protected System.Web.UI.WebControls.TextBox AdminName;
		 protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		 protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		 protected System.Web.UI.WebControls.TextBox password;
		 protected System.Web.UI.WebControls.TextBox Textbox1;
		 protected System.Web.UI.WebControls.ImageButton ImageButton1;
		 protected string sql;
		 /// <summary>
		 /// isadmin is used only to supply the address written into the log line.
		 /// </summary>
		 protected other isadmin=new other();
	 
		private void Page_Load(object sender, System.EventArgs e)
		{ 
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
			this.Submit.Click += new System.Web.UI.ImageClickEventHandler(this.Submit_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Clears the name box Textbox1 and the password box; Textbox1, not AdminName, is the box
		/// Submit_Click reads.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Textbox1.Text="";
			password.Text="";
 
		}

		private void Submit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//查看用户名和密码是否合法
			string name=Textbox1.Text;
		 

			 string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string connstr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);

			 // logfile names the text log that admin_log later reads back and shows.
			 string logfilepath=ConfigurationSettings.AppSettings["logfile"];


			OleDbConnection conn=new OleDbConnection(connstr);
			try
				{
					conn.Open();
					// The two ? marks are OleDb positional parameters, filled in the order of the
					// Parameters.Add calls, so the name must be added before the password; the
					// parameter names are not matched.
					sql="select id,Purview from admin where AdminName=? and  Password=?";
					OleDbCommand cmd=new OleDbCommand(sql,conn);
					cmd.Parameters.Add(new OleDbParameter("AdminName",name));
					cmd.Parameters.Add(new OleDbParameter("Password",password.Text));
					OleDbDataReader dr=cmd.ExecuteReader();

				// Only the first matching row is read; when nothing matches, nothing is stored and
				// the page renders again without a message.
				if (dr.Read()) //用户合法
				{ 
					Session["AdminName"]=name;
					Session["Password"] =password.Text;
					// Purview and id come from the matched row and are kept for the rest of the
					// session as Purview and AdminID.
					Session["Purview"]=dr["Purview"];
					Session["AdminID"]=dr["id"];
					dr.Close();
					//精确的记录谁在什么时候使用用户名和密码登陆进后台
					System.IO.StreamWriter sw =new StreamWriter(Server.MapPath(logfilepath),true,System.Text.Encoding.Default);
					sw.WriteLine("ip:"+isadmin.getip()+"在时间:"+System.DateTime.Now.ToString()+"使用合法用户名:"+name+"登陆成功");//在文件中写入一个新行
					sw.Close();
					//记录列表结束结束
					Response.Redirect("../Admin/Admin_index.aspx");
				} 
				}
			catch(Exception exp)
			{
					Response.Write(exp.ToString());
			}
			finally
			{
				// The connection is closed whether the lookup matched, found nothing or threw.
				conn.Close();
			}
		}

	}
}
