/*
 * Shows one announcement. The ID query-string value selects a GonGao row, and its title, body,
 * author and date fill four labels. The title is also kept in ATitle. GonGao.ascx.cs builds links
 * to this page as gg.aspx?id=….
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace vote
{
	/// <summary>
	/// gg 的摘要说明。
	/// </summary>
	public class gg : System.Web.UI.Page
	{
		public int CID;
		/// <summary>
		/// Set only when a matching row is found; otherwise it stays null.
		/// </summary>
		public string ATitle;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
           if (!IsPostBack)
			NewsBodyB();
		}
		private void NewsBodyB()
		{
			// Convert.ToInt32 turns a missing ID into 0, and that value is used in the query. A
			// non-numeric ID throws FormatException.
			int i=Convert.ToInt32(Request.QueryString["ID"]);
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];			
			string strCon = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+ Server.MapPath(dbPath);
			OleDbConnection myConn=new OleDbConnection(strCon);
			myConn.Open();
			
			string mysql="select * from GonGao where ID=" + i + "";
			OleDbCommand myComd1 = new OleDbCommand(mysql,myConn);
			OleDbDataReader read1=myComd1.ExecuteReader();
			if(read1.Read())
			{
				Label1.Text = read1["Title"].ToString();				
				Label2.Text =read1["GonGao"].ToString();
				Label3.Text =read1["zuozhe"].ToString();
				// Addtime must convert to DateTime. It is shown in the server culture's short-date
				// form.
				Label4.Text =Convert.ToDateTime(read1["Addtime"]).ToShortDateString();
				
				ATitle=Label1.Text.ToString();
				
			}
			read1.Close();
			myConn.Close();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
