/*
 * Binds the sixteen newest rows of the link table, ordered by descending linkid, to a DataList on
 * the first load.
 */
namespace velrevex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// FriendLink 的摘要说明。
	/// </summary>
	public class FriendLink : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// On postbacks the DataList rebuilds its items from view state instead of querying
			// again.
			if(!this.IsPostBack)
			{
				string dbPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
				string connExp = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
				System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(connExp);
				string Sql = "SELECT top 16 * FROM link order by linkid desc";
				System.Data.OleDb.OleDbDataAdapter myOleDA = new System.Data.OleDb.OleDbDataAdapter(Sql,myConn);
				DataSet myOleDS = new DataSet();
				// Fill opens and closes the closed connection itself, so no explicit Open or Close
				// is needed here.
				myOleDA.Fill(myOleDS,"link");
				this.DataList1.DataSource = myOleDS.Tables["link"];
				this.DataList1.DataBind();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
