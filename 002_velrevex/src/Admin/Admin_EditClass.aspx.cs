/*
 * Edits the name and ReadMe of one Class row, chosen by the ClassID query value. EditClassDataBind
 * fills the form on the first GET and shows the OpenType and ModuleType codes as label text.
 * Submit_Click parses ClassID again and updates the two editable columns. Both methods store the
 * parsed id in the CID field, and both rely on Page_Load having sent requests without a session
 * login to the login page.
 */
namespace velrevex.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Configuration;

	public class Admin_EditClass : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox ClassName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox ReadMe;
		protected System.Web.UI.WebControls.Label OpenType;
		protected System.Web.UI.WebControls.Label ModuleType;
		protected System.Web.UI.WebControls.Button Submit;
		public int CID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["AdminName"]==null)
				Response.Redirect("Admin_Login.aspx");
			// Skipping the reload on postback keeps the submitted text in ClassName and ReadMe.
			if(!IsPostBack)
				EditClassDataBind();
		}
		private void EditClassDataBind()
		{
			string dbPath = ConfigurationSettings.AppSettings["dbPath"];
			string connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
			OleDbConnection Conn = new OleDbConnection(connectionString);
			try
			{
				Conn.Open();
				string mid = Request.QueryString["ClassID"].Trim();
				// Parsing inside the try means a missing or non-numeric ClassID is written out as
				// exception text rather than failing the page.
				CID = Convert.ToInt32(mid);
				string strSql = "select ClassID,ClassName,ReadMe,ParentID,OpenType,ModuleType from Class where ClassID=" + CID;
				OleDbCommand cmd = new OleDbCommand(strSql,Conn);
				OleDbDataReader rdr = cmd.ExecuteReader();
				// When no row matches, nothing is written and the controls stay empty.
				if(rdr.Read())
				{
					ClassName.Text = rdr["ClassName"].ToString();
					ReadMe.Text = rdr["ReadMe"].ToString();
					// "0" shows the same-window text and any other value the new-window text;
					// ModuleType "1" and "2" have their own labels and every other value shows the
					// third.
					if(rdr["OpenType"].ToString()=="0")
						OpenType.Text = "原窗口打开";
					else
						OpenType.Text = "新窗口打开";
					if(rdr["ModuleType"].ToString()=="1")
						ModuleType.Text = "信息";
					else if(rdr["ModuleType"].ToString()=="2")
						ModuleType.Text = "下载";
					else
						ModuleType.Text = "产品";
					rdr.Close();
				}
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
		private void InitializeComponent()
		{    
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Submit_Click(object sender, System.EventArgs e)
		{
			string dbPath = ConfigurationSettings.AppSettings["dbPath"];
			string connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
			OleDbConnection Conn = new OleDbConnection(connectionString);
			try
			{
				Conn.Open();
				string mid = Request.QueryString["ClassID"].Trim();
				CID = Convert.ToInt32(mid);
				string strSql;
				// The id is concatenated into the SQL as an int, while the two text values go
				// through positional parameters in placeholder order.
				strSql = "update Class set ClassName=?,ReadMe=? where ClassID=" + CID;
				OleDbCommand cmd = new OleDbCommand(strSql,Conn);
				cmd.Parameters.Add(new OleDbParameter("?", ClassName.Text));
				cmd.Parameters.Add(new OleDbParameter("?", ReadMe.Text));
				cmd.ExecuteNonQuery();
				Response.Write("<script>alert('栏目修改成功');</script>"); 
				Response.Write("<script>history.go(-2);</script>");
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
	}
}
