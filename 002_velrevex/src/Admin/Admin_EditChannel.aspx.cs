/*
 * Shows one channel for editing and saves changes to its name and ReadMe. On the first GET,
 * ChannelDataBind reads the row named by the ChannelID query value into the text boxes and turns
 * the stored OpenType and ModuleType codes into label text. Button1_Click later reads the same
 * query value again and updates only ChannelName and ReadMe. A request without an AdminName in the
 * session is sent to the login page before either method runs.
 */
namespace velrevex.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Configuration; 


	public class Admin_EditChannel : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox ChannelName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox ReadMe;
		protected System.Web.UI.WebControls.Label OpenType;
		protected System.Web.UI.WebControls.Label ModuleType;
		protected System.Web.UI.WebControls.Button Button1;
		public int ChannelID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["AdminName"] == null)
				Response.Redirect("Admin_Login.aspx");
			// Binding only when the request is not a postback keeps the admin's edits in the text
			// boxes from being overwritten before Button1_Click reads them.
			if(!IsPostBack)
				ChannelDataBind();
		}
		private void ChannelDataBind()
		{
			string dbPath = ConfigurationSettings.AppSettings["dbPath"];
			string connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
			OleDbConnection Conn = new OleDbConnection(connectionString);
			try
			{
				Conn.Open();
				int cid = Convert.ToInt32(Request.QueryString["ChannelID"].Trim());
				string sql = "select ChannelID,ChannelName,ReadMe,OpenType,ModuleType from Channel where ChannelID=" + cid;
				OleDbCommand cmd = new OleDbCommand(sql,Conn);
				OleDbDataReader RDR = cmd.ExecuteReader();
				if(RDR.Read())
				{
					ChannelName.Text = RDR["ChannelName"].ToString();
					ReadMe.Text = (RDR["ReadMe"].ToString());
					// Only "0" means the same window; any other value, including an empty field,
					// shows the new-window text.
					if(RDR["OpenType"].ToString()=="0")
						OpenType.Text = "原窗口打开";
					else
						OpenType.Text = "新窗口打开";
					// ModuleType 1 and 2 map to their own labels, and every other value, such as 3
					// or an empty field, falls through to the last one.
					if(RDR["ModuleType"].ToString()=="1")
						ModuleType.Text = "信息";
					else if(RDR["ModuleType"].ToString()=="2")
						ModuleType.Text = "下载";
					else
						ModuleType.Text = "产品";
					RDR.Close();
				}
				else
					Response.Write("对不起，库中已无这条记录");
			}
			catch(Exception e11)
			{
				Response.Write(e11.ToString());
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Unlike in ChannelDataBind, this parse is outside the try, so a bad ChannelID here is
			// not caught.
			int cid = Convert.ToInt32(Request.QueryString["ChannelID"].Trim());
			string dbPath = ConfigurationSettings.AppSettings["dbPath"];
			string connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
			OleDbConnection Conn = new OleDbConnection(connectionString);
			try
			{
				Conn.Open();
				string strSql;
				strSql = "update Channel set ChannelName=?,ReadMe=? where ChannelID=" + cid;
				OleDbCommand c2 = new OleDbCommand(strSql,Conn);
				// Parameters bind by position, so these two Add calls must follow the order of the
				// placeholders in the SQL.
				c2.Parameters.Add(new OleDbParameter("?", ChannelName.Text));
				c2.Parameters.Add(new OleDbParameter("?", ReadMe.Text));
				c2.ExecuteNonQuery();
				Response.Write("<script>alert('频道修改成功');</script>"); 
				// Going back two entries skips both this postback and the form's first load.
				Response.Write("<script>history.go(-2);</script>");
			}
			catch(Exception e11)
			{
				Response.Write(e11.ToString());
			}
			finally
			{
				Conn.Close();
			}
		}
	}
}
