/*
 * Adds a class row under a channel and a parent class. The first request fills the ChannelID list
 * from Channel. Choosing a channel posts back to ChannelID_SelectedIndexChanged, which shows that
 * channel's open and module types as label text and then has ClassDataGrid fill the ParentID list.
 * Submit_Click needs both lists set and rejects a class name that already exists anywhere in
 * Class. It then inserts the new row with codes mapped back from the label text. Between these
 * postbacks, the label text and list items persist through view state.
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
	/// Admin_AddClass 的摘要说明。
	/// </summary>
	public class Admin_AddClass : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox ClassName;
		protected System.Web.UI.WebControls.TextBox ReadMe;
		protected System.Web.UI.WebControls.DropDownList ChannelID;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label OpenType;
		protected System.Web.UI.WebControls.Label ModuleType;
		protected System.Web.UI.WebControls.DropDownList ParentID;
		public int CID;
		public int PID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if( Session["AdminName"]==null )
				Response.Redirect("Admin_Login.aspx");

			if(!IsPostBack)
			{
				string dbPath=Convert.ToString(ConfigurationSettings.AppSettings["dbPath"]); 
				string strConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); 
				OleDbConnection conn = new OleDbConnection(strConn); 
			  
				string sql="select ChannelID,ChannelName from Channel";
				// Fill opens a closed connection itself and closes it again, which is why conn is
				// never opened here.
				OleDbDataAdapter adp=new 						OleDbDataAdapter(sql,conn);
				DataTable dt = new DataTable();
				adp.Fill(dt);

				//绑定列表框
				this.ChannelID.DataSource=dt;
				ChannelID.DataTextField="ChannelName";
				ChannelID.DataValueField="ChannelID";
				ChannelID.DataBind();	
			}
		}
		private void Submit_Click(object sender, System.EventArgs e)
		{
			// The parent list is empty until a channel is chosen: say so and add nothing.
			if(ParentID.SelectedValue=="")
			{
				Response.Write("<script>alert('请先选择频道和父栏目');</script>");
				return;
			}
			int cid=Convert.ToInt32(ChannelID.SelectedValue);
			int pid=Convert.ToInt32(ParentID.SelectedValue);
			//打开连接
			string dbPath=Convert.ToString(ConfigurationSettings.AppSettings["dbPath"]); 
			string strConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); 
			OleDbConnection conn = new OleDbConnection(strConn);
			try
			{
				conn.Open();
				string sql="select ClassID from Class where ClassName=?";
				OleDbCommand cmd=new OleDbCommand(sql,conn);
				cmd.Parameters.AddWithValue("@ClassName",ClassName.Text);
				OleDbDataReader dr=cmd.ExecuteReader();
				// Names are checked across every channel, so an existing class name blocks the add
				// even under another channel. The page then goes back two history entries.
				if(dr.Read())
				{
					Response.Write("<script>alert('此栏目已存在');</script>");
					Response.Write("<script>history.go(-2);</script>");
				}
				else
				{
					dr.Close();

					// The labels hold display text set by ChannelID_SelectedIndexChanged and kept
					// in view state. Here that text is turned back into stored codes: open type is
					// 0 for the first text and 1 otherwise. Module type is 1, 2, or 3 for anything
					// else.
					// Codes go to locals: the labels keep their text for the next add.
					string ot,mt;
					if(OpenType.Text=="原窗口打开")
						ot="0";
					else 
						ot="1";

					if(ModuleType.Text=="信息")
						mt="1";
					else if(ModuleType.Text=="下载")
						mt="2";
					else
						mt="3";

					// cid and pid are ints from Convert.ToInt32, so only an integer's digits and
					// sign reach the SQL text. For example, channel 3 and parent 7 give values
					// (3,?,7,?,?,?). The four ? are bound by position as name, readme, open code
					// and module code.
					string sql1="insert into Class (ChannelID,ClassName,ParentID,Readme,OpenType,ModuleType) values ("+cid+",?,"+pid+",?,?,?)";
					OleDbCommand cmd1=new OleDbCommand(sql1,conn);
					cmd1.Parameters.AddWithValue("@ClassName",ClassName.Text);
					cmd1.Parameters.AddWithValue("@Readme",ReadMe.Text);
					cmd1.Parameters.AddWithValue("@OpenType",ot);
					cmd1.Parameters.AddWithValue("@ModuleType",mt);
					cmd1.ExecuteNonQuery();

					Response.Write("<script>alert('栏目成功添加');</script>");
				}	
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
			this.ChannelID.SelectedIndexChanged += new System.EventHandler(this.ChannelID_SelectedIndexChanged);
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ChannelID_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//获取频道ID
			int id=Convert.ToInt32(ChannelID.SelectedValue);
			//打开数据连接
			string dbPath=Convert.ToString(ConfigurationSettings.AppSettings["dbPath"]); 
			string strConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); 
			OleDbConnection conn = new OleDbConnection(strConn);
			conn.Open();
			
			// id is an int, so the statement reads, for example, ChannelID=3.
			string sql="select OpenType,ModuleType from Channel where ChannelID="+id+"";
			OleDbCommand cmd=new OleDbCommand(sql,conn);
			OleDbDataReader dr=cmd.ExecuteReader();
			if(dr.Read())
			{
				// These codes become the display text that Submit_Click maps back. Open type 0
				// round-trips to 0, and every other value comes back as 1. Module types 1 and 2
				// round-trip, and any other value, such as 4, comes back as 3 on the next add.
				if(dr["OpenType"].ToString()=="0")
					OpenType.Text="原窗口打开";
				else
					OpenType.Text="新窗口打开";

				if(dr["ModuleType"].ToString()=="1")
					ModuleType.Text="信息";
				else if(dr["ModuleType"].ToString()=="2")
					ModuleType.Text="下载";
				else
					ModuleType.Text="产品";
			}
			else
			{
				// With no channel row, both labels get the same fallback text, which Submit_Click
				// maps to open code 1 and module code 3.
				OpenType.Text="添加频道时没有选择此项";
				ModuleType.Text="添加频道时没有选择此项";
			}

			dr.Close();
			conn.Close();

			//绑定父栏目列表
			ClassDataGrid();
		}

		/// <summary>
		/// Fills ParentID with every class stored under ChannelID 0; the selected channel's id is
		/// not part of the query. As on the first bind, Fill opens and closes the connection
		/// itself.
		/// </summary>
		private void ClassDataGrid()
		{
			//获取频道ID值
			int id=Convert.ToInt32(ChannelID.SelectedValue);
			string dbPath=Convert.ToString(ConfigurationSettings.AppSettings["dbPath"]); 
			string strConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); 
			OleDbConnection conn = new OleDbConnection(strConn); 
		  
			string sql="select ClassName,ClassID from Class where ChannelID=0";
			OleDbDataAdapter adp=new OleDbDataAdapter(sql,conn);
			DataTable dt = new DataTable();
			adp.Fill(dt);

			//绑定列表框
			this.ParentID.DataSource=dt;
			ParentID.DataTextField="ClassName";
			ParentID.DataValueField="ClassID";
			ParentID.DataBind();	
		}
	}
}
