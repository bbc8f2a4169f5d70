/*
 * Adds a row to the Admin table from a form, but only when no row already has the entered
 * AdminName. Page_Load sends requests without an AdminName in the session to the login page. On a
 * postback, Load runs before control events, so that check also guards Submit_Click. Submit_Click
 * opens one Jet connection, runs the lookup and, when it finds nothing, runs the parameterised
 * insert; results and errors are written back to the page.
 */
namespace velrevex.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Configuration; 

	public class Admin_AddUser : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox AdminName;
		protected System.Web.UI.WebControls.DropDownList Purview;
		protected System.Web.UI.WebControls.TextBox QQ;
		protected System.Web.UI.WebControls.TextBox MSN;
		protected System.Web.UI.WebControls.TextBox UserName;
		protected System.Web.UI.WebControls.TextBox Tel;
		protected System.Web.UI.WebControls.TextBox Address;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RadioButtonList Sex;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.TextBox UPassword;
		protected System.Web.UI.WebControls.Button Submit;
		
		/// <summary>
		/// Response.Redirect ends the response here, so no later handler runs for a request that
		/// has no session login.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["AdminName"] == null)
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
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit_Click(object sender, System.EventArgs e)
		{
			// dbPath is an app-relative path read from configuration; Server.MapPath turns it into
			// the file path that the Jet provider opens.
			string dbPath = ConfigurationSettings.AppSettings["dbPath"];
			string connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
			OleDbConnection Conn = new OleDbConnection(connectionString);
			try
			{
				Conn.Open();
				String strSql = "select ID from Admin where AdminName=?";
				OleDbCommand cmd = new OleDbCommand(strSql,Conn);
				cmd.Parameters.Add(new OleDbParameter("?", AdminName.Text));
				OleDbDataReader rdr = cmd.ExecuteReader();
				// Any row with this AdminName counts as a duplicate; the alert and history.go(-1)
				// return the browser to the filled form without inserting.
				if(rdr.Read())
				{
					Response.Write("<script>alert('此用户已存在');</script>"); 
					Response.Write("<script>history.go(-1);</script>");
				}
				else
				{
					// The reader is closed before cmd2 runs on the same connection.
					rdr.Close();
					string insertSql;
					// OleDb binds parameters by position, not by name, so the Add calls below must
					// follow this column order. Password is bracketed because it is a reserved
					// word in Jet SQL.
					insertSql = "insert into Admin (AdminName,[Password],UserName,Purview,QQ,MSN,SEX,Tel,Address) values (?,?,?,?,?,?,?,?,?)";
					OleDbCommand cmd2 = new OleDbCommand(insertSql,Conn);
					cmd2.Parameters.Add(new OleDbParameter("?", AdminName.Text));
					cmd2.Parameters.Add(new OleDbParameter("?", UPassword.Text));
					cmd2.Parameters.Add(new OleDbParameter("?", UserName.Text));
					cmd2.Parameters.Add(new OleDbParameter("?", Purview.SelectedValue));
					cmd2.Parameters.Add(new OleDbParameter("?", QQ.Text));
					cmd2.Parameters.Add(new OleDbParameter("?", MSN.Text));
					cmd2.Parameters.Add(new OleDbParameter("?", Sex.SelectedValue));
					cmd2.Parameters.Add(new OleDbParameter("?", Tel.Text));
					cmd2.Parameters.Add(new OleDbParameter("?", Address.Text));
					cmd2.ExecuteNonQuery();
					Response.Write("<script>alert('用户成功添加');</script>"); 
				}
			}
			catch(Exception err)
			{
				Response.Write(err.ToString());
			}
			finally
			{
				// Closing the connection here also releases the reader that stays open in the
				// duplicate branch.
				Conn.Close ();
			}
		}
	}
}
