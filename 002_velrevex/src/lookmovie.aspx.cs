/*
 * Plays one movie part in an embedded player. Requests without an AdminName session value, or with
 * the value "false", go to login.aspx. On the first request the page looks up the movieid row.
 * When that row exists, it embeds the look URL and shows the movie name, both taken from the query
 * string.
 */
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
	/// lookmovie 的摘要说明。
	/// </summary>
	public class lookmovie : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["AdminName"]==null || Session["AdminName"].ToString()=="false")
			{
				// Response.Redirect ends the response here, so nothing below runs for such a
				// visitor.
				Response.Redirect("login.aspx");
			}
			if(!this.IsPostBack)
			{
				// A missing movieid, moviename or look query value makes ToString throw
				// NullReferenceException.
				string movieid=Server.UrlDecode(Request.QueryString["movieid"].ToString());
				string moviename=Server.UrlDecode(Request.QueryString["moviename"].ToString());
				string look=Server.UrlDecode(Request.QueryString["look"].ToString());
				string dbPath=System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
                string strCon="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
				OleDbConnection objConnection=new OleDbConnection(strCon);
				objConnection.Open();
				// OLE DB binds "?" placeholders by position, so the name @Movie_ID is only a
				// label. A non-numeric movieid makes Convert.ToInt32 throw FormatException.
				string mySql="select * from movie where Movie_ID=?";
				OleDbCommand myCmd=new OleDbCommand(mySql,objConnection);
				myCmd.Parameters.Add("@Movie_ID",OleDbType.Integer).Value=System.Convert.ToInt32(movieid);
				OleDbDataReader objDataReader=myCmd.ExecuteReader();
				if(objDataReader.Read())
				{
					// The row only confirms that the movie exists. The embedded URL and the shown
					// name come from the query string and are HTML-encoded before going into the
					// markup.
					Label1.Text="<embed src=\""+Server.HtmlEncode(look)+"\" target=_blank width=422 height=320></embed>";
					Label2.Text="【"+Server.HtmlEncode(moviename)+"】";
				}
				objDataReader.Close();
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
