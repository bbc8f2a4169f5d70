/*
 * Shows one announcement from the GonGao table, chosen by the ID query value, in four labels. The
 * title also goes into the public ATitle field for the page markup.
 */
namespace velrevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// gg 的摘要说明。
	/// </summary>
	public class gg : System.Web.UI.Page
	{
		public int CID;
		public string ATitle;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label2;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
				NewsBodyB();
		}
		/// <summary>
		/// 得到属性内容
		/// </summary>
		private void NewsBodyB()
		{
			// Convert.ToInt32 turns a missing ID into 0 and throws on non-numeric text. Because
			// the value is an int, only digits reach the SQL below.
			int newsId=Convert.ToInt32(Request.QueryString["ID"]);
			string dbPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string connExp = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			System.Data.OleDb.OleDbConnection myConn1 = new System.Data.OleDb.OleDbConnection(connExp);
			myConn1.Open();
			//属性内容
			string Sql = "select * from GonGao where ID="+newsId;
			System.Data.OleDb.OleDbCommand myOleCmd = new System.Data.OleDb.OleDbCommand(Sql,myConn1);
			System.Data.OleDb.OleDbDataReader myOleDR = myOleCmd.ExecuteReader();
			// When no row matches, the labels stay empty and ATitle stays null.
			if(myOleDR.Read())
			{	
				this.Label1.Text=myOleDR["Title"].ToString();
				
				this.Label2.Text=myOleDR["GonGao"].ToString();
				this.Label3.Text=myOleDR["zuozhe"].ToString();
				// Addtime is shown as a short date in the server's culture.
				this.Label4.Text=Convert.ToDateTime(myOleDR["Addtime"]).ToShortDateString();
				ATitle=Label1.Text.ToString();
			}
			myOleDR.Close();
			myConn1.Close();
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
