/*
 * Lists the twelve newest articles flagged iscmd as HTML lines. Each line is an icon and a link to
 * NewsView.aspx by ArticleID that opens in a new window. GetElite returns this markup as a string.
 */
namespace velrevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		EliteNews 的摘要说明。
	/// </summary>
	public class EliteNews : System.Web.UI.UserControl
	{
		protected string sub;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The query runs on the first load only.
			if(!this.IsPostBack)
				this.GetElite();
		}

		public string GetElite()
		{
			//取出数据
			string dbPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string connExp = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			System.Data.OleDb.OleDbConnection myConn1 = new System.Data.OleDb.OleDbConnection(connExp);
			myConn1.Open();
			// The result stays null when no article is flagged.
			string mList=null;
			string Sql = "select top 12 * from Article where iscmd=true order by ArticleID desc";
			System.Data.OleDb.OleDbCommand myOleCmd = new System.Data.OleDb.OleDbCommand(Sql,myConn1);
			
			System.Data.OleDb.OleDbDataReader myOleDR = myOleCmd.ExecuteReader();

			while(myOleDR.Read())
			{
				sub=myOleDR["Title"].ToString();
				// Titles longer than 30 characters keep their first 30 and get "..." added.
				if(sub.Length>30)
				{
					sub=sub.Remove(30,sub.Length-30)+"...";
				}
				mList+="<img src='img/icon2.gif'></img> ";
				mList +="<a href='NewsView.aspx?id="+myOleDR["ArticleID"]+"' target=_blank>"+sub+"</a><br>";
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
