/*
 * Shows one movie's detail page on the first request. It reads the movie row whose Movie_ID
 * matches the ID query value, fills the labels and the poster image, and builds play links to
 * lookmovie.aspx and download links. It then adds one to that movie's hits. ATitle is a public
 * field holding the movie name once a row is found.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace velrevex
{
	/// <summary>
	/// MovieView 的摘要说明。
	/// </summary>
	public class MovieView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Soft_Name;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.Label Movie_Name;
		protected System.Web.UI.WebControls.Label Movie_zujiao;
		protected System.Web.UI.WebControls.Label Movie_daoyan;
		protected System.Web.UI.WebControls.Label Movie_language;
		protected System.Web.UI.WebControls.Label Movie_Address;
		protected System.Web.UI.WebControls.Label UpdateTime;
		protected System.Web.UI.WebControls.Label Movie_one;
		protected System.Web.UI.WebControls.Label Movie_two;
		protected System.Web.UI.WebControls.Label Movie_download;
		protected System.Web.UI.WebControls.Label Movie_downloadone;
		protected System.Web.UI.WebControls.Label Movie_Content;
		public int CID;
		/// <summary>
		/// Set to the movie name when a row is found. It stays null when no row matches.
		/// </summary>
		public string ATitle;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack)
			{
				NewsBodyA();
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
			string strSQL="select * from movie where Movie_ID="+id;
			OleDbCommand objCmd=new OleDbCommand(strSQL,objConnection);
			OleDbDataReader objReader=objCmd.ExecuteReader();
			if(objReader.Read())
			{
				Soft_Name.Text=objReader["Movie_Name"].ToString();
				Movie_Name.Text=objReader["Movie_Name"].ToString();
				// Movie_loadpic holds a file name, and the image URL is the Admin/loadmoviepic/
				// folder followed by that stored value.
				Image2.ImageUrl="Admin/loadmoviepic/"+objReader["Movie_loadpic"]+"";
				Movie_zujiao.Text=objReader["Movie_zujiao"].ToString();
				Movie_daoyan.Text=objReader["Movie_daoyan"].ToString();
				Movie_language.Text=objReader["Movie_language"].ToString();
				Movie_Address.Text=objReader["Movie_Address"].ToString();
				UpdateTime.Text=objReader["UpdateTime"].ToString();

				// Each query value is URL-encoded so names containing spaces or "&" arrive intact.
				// lookmovie.aspx reads movieid, moviename and look back from this link.
				Movie_one.Text="<a href=lookmovie.aspx?movieid="+Server.UrlEncode(objReader["Movie_ID"].ToString())+"&moviename="+Server.UrlEncode(objReader["Movie_Name"].ToString())+"&look="+Server.UrlEncode(objReader["Movie_one"].ToString())+" target=_blank>[1]</a>";
				// The second play link is written only when Movie_two is non-empty. Otherwise the
				// label keeps the text given in the page markup.
				if(objReader["Movie_two"].ToString()!="")
				{
					Movie_two.Text="<a href=lookmovie.aspx?movieid="+Server.UrlEncode(objReader["Movie_ID"].ToString())+"&moviename="+Server.UrlEncode(objReader["Movie_Name"].ToString())+"&look="+Server.UrlEncode(objReader["Movie_two"].ToString())+" target=_blank>[2]</a>";
				}
				// Both download links point at the same Movie_download value and differ only in
				// their caption.
				Movie_download.Text="<a href="+objReader["Movie_download"]+" target=_blank>北方网通</a>";
				Movie_downloadone.Text="<a href="+objReader["Movie_download"]+" target=_blank>南方电信</a>";
				// Replaces the raw UpdateTime text set above with the short date form.
				// Convert.ToDateTime throws if the column is DBNull.
				UpdateTime.Text=Convert.ToDateTime(objReader["UpdateTime"]).ToShortDateString();
				Movie_Content.Text=(objReader["Movie_Content"].ToString());
				ATitle=Soft_Name.Text.ToString();
			}
			// The reader must be closed before the same command and connection run the update.
			objReader.Close();
			// Runs even when no row was read. In that case the update matches nothing and changes
			// no data.
			objCmd.CommandText="update movie set hits=hits+1 where Movie_ID="+id;
			objCmd.ExecuteNonQuery();
			objConnection.Close();      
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
