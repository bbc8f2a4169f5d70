/*
 * Edits one row of the link table, chosen by the linkid query-string value, for a logged-in
 * administrator. On the first request Page_Load fills the channel drop-down from linklei and then
 * loads the row into the form. ChannelDataBind must run first so that the row's channel id can be
 * selected among existing items. Button1_Click writes the form back to the same row, and each
 * method opens and closes its own Jet connection from the dbPath setting.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace velrevex.Admin
{
	public class Admin_EditLink : System.Web.UI.Page
	{
		#region 代码隐藏
		protected System.Web.UI.WebControls.TextBox sitename;
		protected System.Web.UI.WebControls.DropDownList ChannelID;
		protected System.Web.UI.WebControls.TextBox dizhi;
		protected System.Web.UI.WebControls.TextBox logo;
		protected System.Web.UI.WebControls.TextBox jianjie;
		protected System.Web.UI.WebControls.Button Button1;
		#endregion
	public int i;
	public int CID;

	private void Page_Load(object sender, System.EventArgs e)
		{
			// Without AdminName in session the visitor is sent to the login page; Redirect ends
			// the response, so nothing below runs for them.
			if(Session["AdminName"]== null)
				Response.Redirect("Admin_Login.aspx");
			// Binding only on the first request keeps the user's posted edits from being
			// overwritten before Button1_Click reads them.
			if(!Page.IsPostBack)
			{
				ChannelDataBind();
				CDataBind();
			}
		}
	private void ChannelDataBind()
	{
		String BPath=ConfigurationSettings.AppSettings["dbPath"];
		String ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(BPath);
		OleDbConnection Conn=new OleDbConnection(ConnStr);
		Conn.Open();
		// Each linklei row becomes an item whose text is name and whose value is id; that id is
		// what link.id stores.
		string SqlStr = "select id,name from linklei";
		OleDbDataAdapter Adp = new OleDbDataAdapter(SqlStr,Conn);
		DataTable Dt = new DataTable();
		Adp.Fill(Dt);
		ChannelID.DataSource = Dt;
		ChannelID.DataTextField = "name";
		ChannelID.DataValueField = "id";
		ChannelID.DataBind();
		Adp.Dispose();
		Conn.Close();
	}

	private void CDataBind()//读取某一特定链接信息
	{
		// linkid is parsed before the try, so it must be present and numeric for the form to load.
		int i = Convert.ToInt32(Request.QueryString["linkid"].Trim());
		//读取数据库链接信息
		String BPath=ConfigurationSettings.AppSettings["dbPath"];
		String ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(BPath);
		OleDbConnection Conn=new OleDbConnection(ConnStr);
		try{
			Conn.Open();
			//自行添加查询语句
			String SqlStr="select * from link where linkid="+i;
			OleDbCommand SqlCommand=new OleDbCommand(SqlStr,Conn);
			OleDbDataReader myReader=SqlCommand.ExecuteReader();
			int ChannelID_Temp=Convert.ToInt32(ChannelID.SelectedValue);
			//将myReader的信息填充进来相应的Web表单控件
			if(myReader.Read())
			{
				sitename.Text=myReader["sitename"].ToString();
				dizhi.Text=myReader["dizhi"].ToString();
				logo.Text=myReader["logo"].ToString();
				jianjie.Text=myReader["jianjie"].ToString();
				// The row's id must match one of the bound channel values, or setting
				// SelectedValue throws and the catch prints the exception.
				ChannelID_Temp=(int)myReader["id"];
				ChannelID.SelectedValue=ChannelID_Temp.ToString();
				myReader.Close();
			}
			else
				Response.Write("对不起，请先填加信息");
		}
		catch(System.Exception E)
		{
			Response.Write(E.ToString());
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
				String BPath=ConfigurationSettings.AppSettings["dbPath"];
				String ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(BPath);
				OleDbConnection Conn=new OleDbConnection(ConnStr);
				try{
					int i=Convert.ToInt32(Request.QueryString["linkid"].Trim());
					Conn.Open();
					// The ? markers are bound by position, not by the names given below, so the
					// parameters must be added in column order: @id fills id, and so on through
					// @jianjie.
					String SqlStr="Update  link set id=?,sitename=?,name=?,dizhi=?,logo=?,jianjie=? where linkid="+i;
					OleDbCommand SqlCommand=new OleDbCommand(SqlStr,Conn);
					SqlCommand.Parameters.Add(new OleDbParameter("@id",Convert.ToString(ChannelID.SelectedValue)));
					SqlCommand.Parameters.Add(new OleDbParameter("@sitename",sitename.Text));
					// A ListItem converts to its text, so name receives the channel's display name
					// while id receives its value.
					SqlCommand.Parameters.Add(new OleDbParameter("@name",Convert.ToString(ChannelID.SelectedItem)));
					SqlCommand.Parameters.Add(new OleDbParameter("@dizhi",dizhi.Text));
					SqlCommand.Parameters.Add(new OleDbParameter("@logo",logo.Text));
					SqlCommand.Parameters.Add(new OleDbParameter("@jianjie",jianjie.Text));
					SqlCommand.ExecuteNonQuery();
					Response.Write("<script>alert('链接成功更新');</script>");
				}
				catch(System.Exception err)
				{
					Response.Write(err.ToString());
				}
				finally
				{
					Conn.Close();
				}
		}
	}
}
