/*
 * Loads the site's settings row (ID 1) on every request, from the Access database named by the
 * dbPath app setting. The values go into public string fields for the control's markup to show as
 * a footer. The connection is closed in a finally block, so it is closed even when the query
 * throws.
 */
namespace velrevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		CopyRight 的摘要说明。
	/// </summary>
	public class CopyRight : System.Web.UI.UserControl
	{
		/// <summary>
		/// These fields stay null when the Config row is missing or the read fails.
		/// </summary>
		public string WebName;
		public string WebUrl;
		public string WebLogo;
		public string WebEmail;
		public string CAddress;
		public string CTel;
		public string CQQ;
		public string Webcopyright;
		/// <summary>
		/// 版权信息(WEB表单变量WebControl-ID：CopyRight，并加载本控件)
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{	
			// Read on postbacks too: the strings are not kept in ViewState, so a pager postback showed an empty footer.
			CopyRightA();
		}
		private void CopyRightA()
		{
			string dbPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			// Server.MapPath turns the configured relative path into a server file path for the
			// Jet provider.
			string connExp = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			System.Data.OleDb.OleDbConnection myConn1 = new System.Data.OleDb.OleDbConnection(connExp);
			try
			{
				myConn1.Open();
				// Only the row with ID 1 is read. If it is absent, a notice asking for site
				// details is written instead and no field is set.
				string strCmd1 = "select ID,WebName,WebUrl,WebLogo,WebEmail,CAddress,CTel,CQQ,Webcopyright from Config where ID=1";
				System.Data.OleDb.OleDbCommand myOleCmd1 = new System.Data.OleDb.OleDbCommand(strCmd1,myConn1);
				System.Data.OleDb.OleDbDataReader myOleDR1 = myOleCmd1.ExecuteReader();
				if(myOleDR1.Read())
				{
					this.WebName = myOleDR1["WebName"].ToString();
					this.WebUrl = myOleDR1["WebUrl"].ToString();
					this.WebLogo = myOleDR1["WebLogo"].ToString();
					this.WebEmail = myOleDR1["WebEmail"].ToString();
					this.CAddress = myOleDR1["CAddress"].ToString();
					this.CTel = myOleDR1["CTel"].ToString();
					this.CQQ = myOleDR1["CQQ"].ToString();
					this.Webcopyright = myOleDR1["Webcopyright"].ToString();
					myOleDR1.Close();
				}
				else
					Response.Write("对不起，请先填加网站信息");
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
			finally
			{
				// This runs after an exception too, so the connection does not stay open past this
				// method.
				myConn1.Close();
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
