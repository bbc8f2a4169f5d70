/*
 * Lets a signed-in administrator view and edit the single site-settings row, the Config record
 * with ID 1, through eight text boxes and a rich-text editor. On the first request, Page_Load
 * calls CDataBind. CDataBind reads the row into the public string fields and copies them into the
 * controls. On the postback from the Submit button, Submit_Click writes the control values back
 * with one parameterized UPDATE. Both methods open their own connection to the Jet database file
 * named by the dbPath app setting, and both write any exception text into the page.
 */
using System;
using System.ComponentModel;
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
	/// Admin_Addgs 的摘要说明。
	/// </summary>
	public class Admin_Addgs : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtwebname;
		protected System.Web.UI.WebControls.TextBox txtweburl;
		protected System.Web.UI.WebControls.TextBox txtweblogo;
		protected System.Web.UI.WebControls.TextBox txtmail;
		protected System.Web.UI.WebControls.TextBox txtadress;
		protected System.Web.UI.WebControls.TextBox txttel;
		protected System.Web.UI.WebControls.TextBox txtqq;
		protected System.Web.UI.WebControls.TextBox txtcopyright;
		/// <summary>
		/// Only CDataBind fills these, and only on a first request. A new page instance serves each
		/// postback, so during Submit_Click these fields are null and the controls supply the
		/// values.
		/// </summary>
		public string webname;
		public string weburl;
		public string weblogo;
		public string mail;
		public string address;
		public string tel;
		public string qq;
		public string copyright;
		public string jj;
		public string ACsql,bodystr;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected CuteEditor.Editor Editor1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.Redirect with only a URL ends the response, so nothing below runs for a
			// visitor without an AdminName session value.
			if( Session["AdminName"]==null )
				Response.Redirect("Admin_Login.aspx");

			// Load runs before the Click handler. If the row were reloaded on postback, it would
			// overwrite the posted text, and Submit_Click would save the old values back.
			if(!IsPostBack)
				CDataBind();
		}

		private void CDataBind()
		{
			string dbPath=Convert.ToString(ConfigurationSettings.AppSettings["dbPath"]); 
			string strConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); 
			OleDbConnection conn = new OleDbConnection(strConn);
			try
			{
				conn.Open();
				string sql="select * from Config where ID=1";
				OleDbCommand cmd=new OleDbCommand(sql,conn);
				OleDbDataReader dr=cmd.ExecuteReader();
				// Only the first matching row is read. When no row has ID 1, a prompt is written
				// and the fields stay null, so the controls below get no stored values.
				if(dr.Read())
				{
					webname=dr["WebName"].ToString();
					weburl=dr["WebUrl"].ToString();
					weblogo=dr["WebLogo"].ToString();
					mail=dr["WebEmail"].ToString();
					address=dr["CAddress"].ToString();
					tel=dr["CTel"].ToString();
					qq=dr["CQQ"].ToString();
					copyright=dr["WebCopyRight"].ToString();
					jj=dr["Cjj"].ToString();
				}
				else
				Response.Write("对不起，请先填加相关内容");
				txtwebname.Text=webname;
				txtweburl.Text=weburl;
				txtweblogo.Text=weblogo;
				txtmail.Text=mail;
				txtadress.Text=address;
				txttel.Text=tel;
				txtqq.Text=qq;
				txtcopyright.Text=copyright;
				
				Editor1.Text=jj;

				dr.Close();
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
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit_Click(object sender, System.EventArgs e)
		{
			//打开连接
			string dbPath=Convert.ToString(ConfigurationSettings.AppSettings["dbPath"]); 
			string strConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); 
			OleDbConnection conn = new OleDbConnection(strConn);
			try
			{
				conn.Open();

				//绑定数据
				ACsql="Update  Config set  WebName=?,WebUrl=?,WebLogo=?,WebEmail=?,CAddress=?,CTel=?,CQQ=?,WebCopyRight=?,Cjj=? where ID=1";

				// OleDb binds ? placeholders by position and ignores the parameter names. The nine
				// AddWithValue calls must therefore follow the column order of the SET list, with
				// Cjj last for the editor's HTML.
				OleDbCommand cmd=new OleDbCommand(ACsql,conn);
				cmd.Parameters.AddWithValue("@WebName",txtwebname.Text);
				cmd.Parameters.AddWithValue("@WebUrl",txtweburl.Text);
				cmd.Parameters.AddWithValue("@WebLogo",txtweblogo.Text);
				cmd.Parameters.AddWithValue("@WebEmail",txtmail.Text);
				cmd.Parameters.AddWithValue("@CAddress",txtadress.Text);
				cmd.Parameters.AddWithValue("@CTel",txttel.Text);
				cmd.Parameters.AddWithValue("@CQQ",txtqq.Text);
				cmd.Parameters.AddWithValue("@WebCopyRight",txtcopyright.Text);
				cmd.Parameters.AddWithValue("@Cjj",Editor1.Text);
			cmd.ExecuteNonQuery();

			// This alert is written whatever the affected row count, so an update that matches no
			// row with ID 1 still shows it.
			Response.Write("<script>alert('个人资料更新成功');</script>");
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
