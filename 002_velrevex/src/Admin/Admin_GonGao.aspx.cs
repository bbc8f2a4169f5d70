/*
 * Posts a new announcement for signed-in administrators. Submit_Click inserts the title, the
 * editor's HTML body, the author and the current date into GonGao, using a connection built from
 * the dbPath app setting, and writes any exception text into the page.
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
	/// Admin_GonGao 的摘要说明。
	/// </summary>
	public class Admin_GonGao : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.TextBox zuozhe;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected CuteEditor.Editor Editor1;
		protected System.Web.UI.WebControls.Button Submit;

	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if( Session["AdminName"]==null )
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
			//打开连接
			string dbPath=Convert.ToString(ConfigurationSettings.AppSettings["dbPath"]); 
			string strConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); 
			OleDbConnection conn = new OleDbConnection(strConn);
			try
			{
				conn.Open();
				// The date is stored as text from ToShortDateString, whose format follows the
				// server thread's current culture, so the stored pattern changes with that
				// setting.
				string time=DateTime.Now.ToShortDateString();
				string sql="insert into GonGao (Title,GonGao,zuozhe,Addtime)values (?,?,?,?)";
				OleDbCommand cmd=new OleDbCommand(sql,conn);
				// OleDb binds these by position to the four ? in column-list order; the names are
				// ignored.
				cmd.Parameters.AddWithValue("@Title",Title.Text);
				cmd.Parameters.AddWithValue("@GonGao",Editor1.Text);
				cmd.Parameters.AddWithValue("@zuozhe",zuozhe.Text);
				cmd.Parameters.AddWithValue("@Addtime",time);
				cmd.ExecuteNonQuery();
						
				Response.Write("<script>alert('公告成功添加');</script>");
				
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
