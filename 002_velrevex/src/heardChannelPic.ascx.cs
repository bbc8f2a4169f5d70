/*
 * Builds the sub-navigation for one picture channel named by the ID query value. Naviget turns the
 * channel's Class rows into links to listClassPic.aspx, and Naviget001 makes one link to
 * listChanelPic.aspx for the channel itself. Each method opens and closes its own connection to
 * the Jet database at the dbPath app setting, and Page_Load calls Naviget before Naviget001 on the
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
	///		Summary description for heardChannelPic.
	/// </summary>
public class heardChannelPic : System.Web.UI.UserControl
	{
		public int CID;
		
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

			// ID is read again from the query string; with no ID it becomes 0 and the query asks
			// for ChannelID 0, while a non-numeric value throws FormatException.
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
				// The link text is the constant cna whatever the row holds, so only ChannelID
				// comes from the data.
				sta=sta+"<a class=Na href='listChanelPic.aspx?id="+myda["ChannelID"]+"'>"+cna+"</a>";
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

				// Class names are HTML-encoded, while ChannelID and ClassID go into the URL as
				// read from the row.
				sta=sta+"<a class=Na href='listClassPic.aspx?id="+myda["ChannelID"]+"&classID="+myda["ClassID"]+"'>"+Server.HtmlEncode(Convert.ToString(myda["ClassName"]))+"</a>";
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
