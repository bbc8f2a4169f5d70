using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace velrevex
{
	/// <summary>
	/// NewsView 的摘要说明。
	/// </summary>
	public class NewsView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		public int CID;
		public string ATitle;
		public string Atitle;
		public string CopyFrom;
		public string Author;
		public string Inputer;
		public string Hits;
		public string Addtime;
		public string Content;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label2;
		public string WebName;
		public string WebUrl;
		public string WebLogo;
		public string WebEmail;
		public string CAddress;
		public string CTel;
		public string CQQ;
		public string Webcopyright;
		protected System.Web.UI.WebControls.Label lblremary;
		protected System.Web.UI.WebControls.Label Label8;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack)
			{
				NewsBodyA();
				SystemBaseDataBind();
				CopyRightA();
			}
		}
		private void NewsBodyA()
		{
			// A missing ID converts to 0, which matches no row. A non-numeric ID throws
			// FormatException.
			int id=System.Convert.ToInt32(Request.QueryString["ID"]);
			string dbPath=System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strCon="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection objConnection=new OleDbConnection(strCon);
			objConnection.Open();
			string strSQL="select * from Article where ArticleID="+id;
			OleDbCommand objCmd=new OleDbCommand(strSQL,objConnection);
			OleDbDataReader objReader=objCmd.ExecuteReader();
			if(objReader.Read())
			{
				Label2.Text=objReader["Title"].ToString();
				Label3.Text=objReader["CopyFrom"].ToString();
				Label4.Text=objReader["Author"].ToString();
				Label5.Text=objReader["Inputer"].ToString();
				// Convert.ToDateTime throws if Updatetime is DBNull.
				Label6.Text=Convert.ToDateTime(objReader["Updatetime"]).ToShortDateString();
				// The Content column goes into the label unencoded, so any HTML it holds is
				// rendered as markup.
				Label7.Text=objReader["Content"].ToString();
				// Shows the hit count as read, before the update below, so the shown number does
				// not include this view.
				Label8.Text=objReader["Hits"].ToString();
				// Builds the comment link to remark.aspx, passing the article's ID and title as
				// query values.
				lblremary.Text="<a href='remark.aspx?id="+objReader["ArticleID"]+"&title="+objReader["Title"]+"'>评论</a>";
				ATitle=Label2.Text.ToString();
			}
			// The reader must be closed before the same command and connection run the update.
			objReader.Close();
			// Runs even when no row was read. In that case the update matches nothing and changes
			// no data.
			objCmd.CommandText="update Article set Hits=Hits+1 where ArticleID="+id;
			objCmd.ExecuteNonQuery();
			objConnection.Close();      
		}
		/// <summary>
		/// Reads Config row 1 into the site fields. If opening the connection or running the query
		/// throws, the exception text is written to the response and the page keeps going. The
		/// finally block closes the connection in every case.
		/// </summary>
		private void SystemBaseDataBind()
		{
			string dbPath=System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
            string strCon="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection objConnection=new OleDbConnection(strCon);
			
			try
			{
				objConnection.Open();
				string strSQL="select ID,WebName,WebUrl,WebLogo,WebEmail,CAddress,CTel,CQQ,Webcopyright from Config where ID=1";
				OleDbCommand objCmd=new OleDbCommand(strSQL,objConnection);
				OleDbDataReader objReader=objCmd.ExecuteReader();
				if(objReader.Read())
				{
					WebName=objReader["WebName"].ToString();
					WebUrl=objReader["WebUrl"].ToString();
					WebLogo=objReader["WebLogo"].ToString();
					WebEmail=objReader["WebEmail"].ToString();
					CAddress=objReader["CAddress"].ToString();
					CTel=objReader["CTel"].ToString();
					CQQ=objReader["CQQ"].ToString();
					Webcopyright=objReader["Webcopyright"].ToString();
					objReader.Close();
				}
				else
				{
					// With no Config row the site fields stay null and only this notice is written
					// to the response.
					Response.Write("对不起，请先填加网站信息");
				}
			}
			catch(Exception e)
			{
				Response.Write(e.ToString());
			}
			finally
			{
				objConnection.Close();
			}
		}
		/// <summary>
		/// 显示CopyRight
		/// </summary>
		private void CopyRightA()
		{
			// Runs the same Config query as SystemBaseDataBind and assigns the same fields, so
			// after Page_Load they hold the values from this second read.
			string dbPath=System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strCon="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection objConnection=new OleDbConnection(strCon);
			
			try
			{
				objConnection.Open();
				string strSQL="select ID,WebName,WebUrl,WebLogo,WebEmail,CAddress,CTel,CQQ,Webcopyright from Config where ID=1";
				OleDbCommand objCmd=new OleDbCommand(strSQL,objConnection);
				OleDbDataReader objReader=objCmd.ExecuteReader();
				if(objReader.Read())
				{
					WebName=objReader["WebName"].ToString();
					WebUrl=objReader["WebUrl"].ToString();
					WebLogo=objReader["WebLogo"].ToString();
					WebEmail=objReader["WebEmail"].ToString();
					CAddress=objReader["CAddress"].ToString();
					CTel=objReader["CTel"].ToString();
					CQQ=objReader["CQQ"].ToString();
					Webcopyright=objReader["Webcopyright"].ToString();
					objReader.Close();
				}
				else
				{
					Response.Write("对不起，请先填加网站信息");
				}
			}
			catch(Exception e)
			{
				Response.Write(e.ToString());
			}
			finally
			{
				objConnection.Close();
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
