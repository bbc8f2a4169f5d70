/*
 * Builds the photo-channel links for a page header. Naviget reads each Channel row marked as photo
 * and not as soft or picture, whatever its movie flag, from the Jet database at the dbPath app
 * setting, and returns an HTML string of links to listChanelPhoto.aspx. Page_Load calls it only on
 * the first request.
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
	/// <summary>
	///		Summary description for Headerphotoview.
	/// </summary>
public class Headerphotoview : System.Web.UI.UserControl
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if(!IsPostBack)
			Naviget();
		}
		public string Naviget()
		{

			string dbP=ConfigurationSettings.AppSettings["dbPath"];
			string strDB="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbP);
			OleDbConnection mydb=new OleDbConnection(strDB);

          
				mydb.Open();

				string sta=null;

			string sql="select * from Channel where issoft=false and ispic=false and isphoto=true" ;

				OleDbCommand sqlCommand = new OleDbCommand(sql,mydb);

				OleDbDataReader myda=sqlCommand.ExecuteReader();
			

				while(myda.Read())
				{
			
					   sta+="  |  ";

						// The channel name is HTML-encoded before it becomes link text, while
						// ChannelID goes into the query string as read from the row.
						sta=sta+"<a class=Na href='listChanelPhoto.aspx?id="+myda["ChannelID"]+"'>"+Server.HtmlEncode(Convert.ToString(myda["ChannelName"]))+"</a>";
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
