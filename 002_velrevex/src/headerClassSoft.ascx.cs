/*
 * Builds the sub-navigation for one software channel, chosen by the ID query value. Naviget lists
 * that channel's Class rows as links to ListClassSoft.aspx, and Naviget001 makes a single link to
 * listChanelSoft.aspx for the channel itself. Each opens its own connection to the Jet database at
 * the dbPath app setting and returns null when no row matches, and Page_Load calls both on the
 * first request only.
 */
namespace velrevex
{
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using jmail;
using System.Configuration;
using CuteEditor;
	/// <summary>
	///		Summary description for headerClassSoft.
	/// </summary>
public class headerClassSoft : System.Web.UI.UserControl
	{
		public int CID;
		public int classid;
		public string WebName;
		public string WebUrl;
		public string WebLogo;
		public string WebEmail;
		public string CAddress;
		public string CTel;
		public string CQQ;
		public string Webcopyright;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if(!IsPostBack)
			{
				Naviget();
				Naviget001();
			}
		}

		public string Naviget001()
		{
			// A missing ID converts to 0, so the query then asks for ChannelID 0; a non-numeric ID
			// makes Convert.ToInt32 throw FormatException before any connection opens.
			int id=System.Convert.ToInt32(Request.QueryString["ID"]);

			string dbP=ConfigurationSettings.AppSettings["dbPath"];
			string strDB="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbP);
			OleDbConnection mydb=new OleDbConnection(strDB);

			mydb.Open();

			string sta=null;

			string sql="select * from Channel where ChannelID="+id;

			OleDbCommand sqlCommand = new OleDbCommand(sql,mydb);

			OleDbDataReader myda=sqlCommand.ExecuteReader();
			
			string cna="栏目首页";

			string content=cna;
			
			while(myda.Read())
			{
				content=(string)myda["ChannelName"];

				sta+="  |  ";
				// The link text is the fixed label in cna, not the channel's name, so the matched
				// row only supplies ChannelID.
				sta=sta+"<a class=Na href='listChanelSoft.aspx?id="+myda["ChannelID"]+"'>"+cna+"</a>";
			}

			myda.Close();
			mydb.Close();

			return sta;
		}

		public string Naviget()
		{
			int id=System.Convert.ToInt32(Request.QueryString["ID"]);

			string dbP=ConfigurationSettings.AppSettings["dbPath"];
			string strDB="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbP);
			OleDbConnection mydb=new OleDbConnection(strDB);

			mydb.Open();

			string sta=null;

			string sql="select * from Class  where ChannelID="+id;

			OleDbCommand sqlCommand = new OleDbCommand(sql,mydb);

			OleDbDataReader myda=sqlCommand.ExecuteReader();
			

			while(myda.Read())
			{
			
				sta+="  |  ";

				// Each class link carries both ids, e.g. id=3&classID=12 for class 12 of channel
				// 3, and the class name is HTML-encoded.
				sta=sta+"<a class=Na href='ListClassSoft.aspx?id="+myda["ChannelID"]+"&classID="+myda["ClassID"]+"'>"+Server.HtmlEncode(Convert.ToString(myda["ClassName"]))+"</a>";
			}

			myda.Close();
			mydb.Close();

			return sta;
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
