/*
 * Builds two HTML fragments from the ten newest articles in channel 14. GetDList gives
 * icon-and-link lines, and GetDListTime gives the matching update dates. Both run the same query
 * and end each row with the same two line breaks, so the two columns line up row by row when shown
 * side by side.
 */
namespace velrevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		DownSoft 的摘要说明。
	/// </summary>
	public class DownSoft : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Scratch field that holds the current title, shortened if needed.
		/// </summary>
		protected string sub;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				this.GetDList();
				this.GetDListTime();
			}
		}

		public string GetDList()
		{
			//取出数据
			string dbPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string connExp = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			System.Data.OleDb.OleDbConnection myConn1 = new System.Data.OleDb.OleDbConnection(connExp);
			myConn1.Open();
			// Starts null and stays null when the query returns no rows.
			string mList=null;
			string Sql = "select top 10 * from Article where ChannelID=14 order by ArticleID desc";
			System.Data.OleDb.OleDbCommand myOleCmd = new System.Data.OleDb.OleDbCommand(Sql,myConn1);
			System.Data.OleDb.OleDbDataReader myOleDR = myOleCmd.ExecuteReader();

			while(myOleDR.Read())
			{
				sub=myOleDR["Title"].ToString();
				// Titles over 30 characters are cut to 30 and get "..."; a 45-character title
				// becomes its first 30 characters plus the dots.
				if(sub.Length>30)
				{
					sub=sub.Remove(30,sub.Length-30)+"...";
				}
				mList+="<img src='img/icon3.gif'></img> ";
				mList +="<a href='NewsView.aspx?id="+myOleDR["ArticleID"]+"' target=_blank>"+sub+"</a><br>";
				mList +="<br>";
			}
			myOleDR.Close();
			myConn1.Close();	
			return mList;
		}

		public string GetDListTime()
		{
			//取出数据
			string dbPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string connExp = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			System.Data.OleDb.OleDbConnection myConn1 = new System.Data.OleDb.OleDbConnection(connExp);
			myConn1.Open();
			string mList=null;
			// This must stay the same query and order as in GetDList, or the dates fall out of
			// step with their links.
			string Sql = "select top 10 * from Article where ChannelID=14 order by ArticleID desc";
			System.Data.OleDb.OleDbCommand myOleCmd = new System.Data.OleDb.OleDbCommand(Sql,myConn1);
			System.Data.OleDb.OleDbDataReader myOleDR = myOleCmd.ExecuteReader();
			while(myOleDR.Read())
			{				
				mList+=Convert.ToDateTime(myOleDR["UpdateTime"]).ToShortDateString()+"<br>";
				mList +="<br>";
			}
			myOleDR.Close();
			myConn1.Close();	
			return mList;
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
