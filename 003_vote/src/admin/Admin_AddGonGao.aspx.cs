/*
 * Admin page that adds an announcement. Page_Load sends any request whose Session["flag"] is
 * missing or "false" to the login page. Submit_Click inserts the title, body, author and today's
 * date into GonGao. On success it writes a script alert, and on failure it writes the exception
 * text. The connection is closed in both cases.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DX;
using System.Data.OleDb;
namespace vote.admin
{
	/// <summary>
	/// Admin_AddGonGao 的摘要说明。
	/// </summary>
	public class Admin_AddGonGao : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.TextBox zuozhe;
		/// <summary>
		/// The body editor's Text may be null; the insert stores an empty string in that case.
		/// </summary>
		protected DXControls.DXTB GonGao;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Button Submit;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Session["flag"]==null || Session["flag"].ToString()=="false")
			{
				// Response.Redirect with a single argument ends the request here, so the rest of
				// the page's processing does not run for a request without a session.
				Response.Redirect("../login.aspx");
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
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];			
			string strCon = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection myConn=new OleDbConnection(strCon);
			
			try
			{
				myConn.Open();
				// The date is stored as a short-date string, so its format follows the server's
				// current culture.
				string GonGaoTime=DateTime.Now.ToShortDateString();
				// OleDb binds parameters by position, not by name. The four Parameters.Add calls
				// below must stay in the same order as the four ? marks: Title, GonGao, zuozhe,
				// Addtime.
				string myConnAdd="insert into GonGao (Title,GonGao,zuozhe,Addtime)"
					+ "values (?,?,?,?)"
					;
				OleDbCommand myAdd=new OleDbCommand(myConnAdd,myConn);
				myAdd.Parameters.Add(new OleDbParameter("@Title",Title.Text));
				myAdd.Parameters.Add(new OleDbParameter("@GonGao",GonGao.Text==null ? "" : GonGao.Text));
				myAdd.Parameters.Add(new OleDbParameter("@zuozhe",zuozhe.Text));
				myAdd.Parameters.Add(new OleDbParameter("@Addtime",GonGaoTime));
				myAdd.ExecuteNonQuery();
				
				Response.Write("<script>alert('公告成功添加');</script>");
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
			finally
			{
				myConn.Close();
			}
		}
	}
}
