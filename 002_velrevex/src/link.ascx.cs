/*
 * Shows up to nine link logos, newest linkid first. Gethot reads the link table from the Jet
 * database at the dbPath app setting and returns each row as an 88 by 31 image linking to its
 * address in a new window, followed by spaces. Page_Load runs it only on the first request.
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
	///		Summary description for link.
	/// </summary>
public class link : System.Web.UI.UserControl
	{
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

				string sql="select top 9 * from link order by linkid desc" ;

				OleDbCommand sqlCommand = new OleDbCommand(sql,mydb);

				OleDbDataReader myda=sqlCommand.ExecuteReader();

				while(myda.Read())
				{

						// Both the address in dizhi and the image path in logo are HTML-encoded
						// before they go into the quoted href and src attributes.
						sta=sta+"<a href=\""+Server.HtmlEncode(Convert.ToString(myda["dizhi"]))+"\" target=_blank>"+"<img src=\""+Server.HtmlEncode(Convert.ToString(myda["logo"]))+"\" width=88 height=31>"+"</img></a>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";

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
