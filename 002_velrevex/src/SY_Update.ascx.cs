using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace velrevex
{
	/// <summary>
	///		Update 的摘要说明。
	/// </summary>
	public class updatenews : System.Web.UI.UserControl
	{
		protected string sub;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{

				Getupdatenews();



			}
		}
		public string Getupdatenews()
		{
			//打开数据库
			string OleDbPath=System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			
			string dbFile=Server.MapPath(OleDbPath);
			string StrConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+dbFile;
			System.Data.OleDb.OleDbConnection MyConnection=new System.Data.OleDb.OleDbConnection(StrConn);
			MyConnection.Open();

			// Stays null when the query returns no rows, so callers get null rather than an empty
			// string.
			string strupnews=null;


			//读取最前8条的信息
			string upsql ="select top 8 * from Article order by ArticleID desc";

			System.Data.OleDb.OleDbCommand MyCommand=new System.Data.OleDb.OleDbCommand(upsql,MyConnection);
   
			System.Data.OleDb.OleDbDataReader MyDataReader=MyCommand.ExecuteReader();
			
			while(MyDataReader.Read())
			{
				// An empty LinkUrl means an internal article shown through NewsView.aspx by its
				// id; any other value is the external link target, if its scheme is let through.
				if((string)MyDataReader["LinkUrl"]=="")
				{
					sub = MyDataReader["Title"].ToString();

					// Titles over 30 characters keep their first 30 and get "..." appended, so a
					// 45-character title becomes 33 characters.
					if (sub.Length > 30)
						sub = sub.Remove(30, sub.Length-30) + "...";
					strupnews += "<img src='img/icon4.gif'></img> ";

					// The id and title are encoded before going into the markup, so characters
					// like quotes or angle brackets in the data cannot break the link.
					strupnews += "<a href='NewsView.aspx?id="+HttpUtility.HtmlAttributeEncode(MyDataReader["ArticleID"].ToString())+"' target=_blank>"+HttpUtility.HtmlEncode(sub)+"</a><br>";
					strupnews +="<br>";
				}
				else if((string)MyDataReader["LinkUrl"]!="")
				{
					sub = MyDataReader["Title"].ToString();

					if (sub.Length > 30)
						sub = sub.Remove(30, sub.Length-30) + "...";
					strupnews += "<img src='img/icon4.gif'></img> ";
					// Only an http, https or ftp link, or one without a scheme, is used as the target,
					// as on SoftView; a link with any other scheme gets an empty target.
					strupnews += "<a href='"+SoftView.LinkUrl(MyDataReader["LinkUrl"])+"' target=_blank>"+HttpUtility.HtmlEncode(sub)+"</a><br>";
					strupnews +="<br>";
				}
			}
			// The reader is closed before its connection.
			MyDataReader.Close();
			//关闭数据库
			MyConnection.Close();
			return strupnews;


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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
