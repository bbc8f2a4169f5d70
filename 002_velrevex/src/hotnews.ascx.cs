/*
 * Lists up to nine hot articles as HTML. Gethot reads the newest Article rows with ishot set and
 * at least ten hits from the Jet database at the dbPath app setting, and writes for each an icon,
 * a link to NewsView.aspx opening in a new window, and a blank line. Page_Load runs it on the
 * first request only.
 */
namespace velrevex
{
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Configuration;
	/// <summary>
	///		Summary description for hotnews.
	/// </summary>
public class hotnews : System.Web.UI.UserControl
	{
	  /// <summary>
	  /// Holds the current row's shortened title while Gethot builds that row's link.
	  /// </summary>
	  protected string sub;
      private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack){
			Gethot();
			}
			
		}

		public string Gethot()
		{

			string dbP=ConfigurationSettings.AppSettings["dbPath"];
			string strDB="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbP);
			OleDbConnection mydb=new OleDbConnection(strDB);

          
				mydb.Open();

				string sta=null;

				string sql="select top 9 * from Article where Hits>=10 and ishot=true order by ArticleID desc" ;

				OleDbCommand sqlCommand = new OleDbCommand(sql,mydb);

				OleDbDataReader myda=sqlCommand.ExecuteReader();

				while(myda.Read())
				{

				      sub=myda["Title"].ToString();
	                  // Titles longer than 30 characters keep their first 30 and gain "...", so a
	                  // 45-character title becomes 33 characters; shorter titles pass unchanged
	                  // before HTML encoding.
	                  if(sub.Length>30)
					  sub=sub.Remove(30,sub.Length-30)+"...";
					  
					 sta+="<img src='img/icon2.gif'></img> " ;

						sta+="<a href='NewsView.aspx?id="+myda["ArticleID"]+"' target=_blank>"+Server.HtmlEncode(sub)+"</a><br>";

					

						sta+="<br>" ;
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
