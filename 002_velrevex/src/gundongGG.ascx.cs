/*
 * Returns the newest GonGao row as one HTML link to gg.aspx by ID, preceded by an icon image.
 * GonGaoA opens a Jet connection from the dbPath app setting and reads at most one row, because
 * the query uses top 1 with ID descending. Page_Load calls it on the first request.
 */
namespace velrevex
{
	using System;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	///	<summary>
	///		gundongGG 的摘要说明。
	///	</summary>
	public class gundongGG : System.Web.UI.UserControl
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				GonGaoA();
			}
		}
		#region   GonGaoA

		public string GonGaoA()
		{
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			objConn.Open();
			// Stays null when the table is empty, and the method then returns null.
			string thishtml = null;
			string strSQL = "select top 1 * from GonGao order by ID desc";
			OleDbCommand objCmd = new OleDbCommand(strSQL , objConn);
			// 创建指定的OleDbCommand对象的动态记录集
			OleDbDataReader MyReader = objCmd.ExecuteReader();
			while (MyReader.Read())
			{
				thishtml += "<img src='img/laba.gif'></img> ";
				// The GonGao column is inserted in full, with no trimming, unlike the titles in
				// the ten-row list control.
				thishtml += "<a href='gg.aspx?id=" + MyReader["ID"] + "' target=_blank>" + MyReader["GonGao"] + "</a>";					
			}
			MyReader.Close();
			objConn.Close();
			return thishtml;
		}
		#endregion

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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		///	</summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
