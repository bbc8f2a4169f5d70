/*
 * Adds a friendly-link row to the link table for signed-in administrators. The first request fills
 * the ChannelID list with the categories in linklei. Button1_Click converts the description to
 * HTML, then inserts it with the site name, address and logo, plus the chosen category's value and
 * text. Any exception during the insert is written into the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;



using System.Data.OleDb;  
using System.Configuration ;  
 

namespace velrevex.Admin
{
	/// <summary>
	/// Admin_Addlink 的摘要说明。
	/// </summary>
	public class Admin_Addlink : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox sitename;
		protected System.Web.UI.WebControls.TextBox dizhi;
		protected System.Web.UI.WebControls.TextBox logo;
		protected System.Web.UI.WebControls.TextBox jianjie;
		protected System.Web.UI.WebControls.Button Button1;
		public int CID;
		protected System.Web.UI.WebControls.DropDownList ChannelID;
		public int i;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if( Session["AdminName"]==null )
				Response.Redirect("Admin_Login.aspx");
			if(!IsPostBack)
				ChannelDataBind();
		}
		/// <summary>
		/// Binds the category list once per visit. Button1_Click stores both its value field id and
		/// its text field name in each new link row.
		/// </summary>
		private void ChannelDataBind()
		{

			string dbPath=Convert.ToString(ConfigurationSettings.AppSettings["dbPath"]); 
			string strConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); 
			OleDbConnection conn = new OleDbConnection(strConn); 
			
			// The connection is opened before Fill, and Fill leaves an already open connection
			// open, so the Close at the end is what releases it.
			conn.Open();
			string sql="select id,name from linklei";
			OleDbDataAdapter adp=new OleDbDataAdapter(sql,conn);
			DataTable dt = new DataTable();
			adp.Fill(dt);

			//绑定列表框
			this.ChannelID.DataSource=dt;
			ChannelID.DataTextField="name";
			ChannelID.DataValueField="id";
			ChannelID.DataBind();	

			adp.Dispose();
			conn.Close();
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
			// Turns the description into HTML line and space markup. Tabs become three spaces
			// before spaces become &nbsp;, so "a\tb" ends as "a&nbsp;&nbsp;&nbsp;b". "\r" is left
			// in place, and Trim later only removes whitespace that was not replaced.
			string txm=jianjie.Text;
			string bb=txm.Replace("\n","<BR>");
			bb = bb.Replace("\t","   ");    
			bb = bb.Replace(" ","&nbsp;");
			int id=Convert.ToInt32(ChannelID.SelectedValue);
			//打开连接
			string dbPath=Convert.ToString(ConfigurationSettings.AppSettings["dbPath"]); 
			string strConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); 
			OleDbConnection conn = new OleDbConnection(strConn);
			try
			{
				conn.Open();
				string sql="select * from link";
				OleDbCommand cmd=new OleDbCommand(sql,conn);
				OleDbDataReader dr=cmd.ExecuteReader();
				while(dr.Read())
				{
				}
				dr.Close();
				// The six ? placeholders are bound by position. id takes the category's list value
				// as a string, and name takes its display text, because ListItem.ToString returns
				// Text.
				string sql1="insert into link(id,sitename,name,dizhi,logo,jianjie) values (?,?,?,?,?,?)";
				OleDbCommand cmd1=new OleDbCommand(sql1,conn);
				cmd1.Parameters.AddWithValue("@id",ChannelID.SelectedValue);
				cmd1.Parameters.AddWithValue("@sitename",sitename.Text);
				cmd1.Parameters.AddWithValue("@name",ChannelID.SelectedItem.ToString());
				cmd1.Parameters.AddWithValue("@dizhi",dizhi.Text);
				cmd1.Parameters.AddWithValue("@logo",logo.Text);
				cmd1.Parameters.AddWithValue("@jianjie",bb.Trim());
				cmd1.ExecuteNonQuery();
				// The alert follows only a completed ExecuteNonQuery; an exception skips it and
				// writes its text instead.
				Response.Write("<script>alert('信息成功添加');</script>");
				
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
			finally
			{
				conn.Close();
			}
		}
	}
}
