/*
 * Fills a movie channel header with navigation: Naviget lists the channel's classes as links to
 * ListClassMovie.aspx, and Naviget001 links the channel's own page, listChanelMovie.aspx, under a
 * fixed label. The channel comes from the ID query parameter. Each method queries the Jet database
 * named by dbPath through a connection it opens and closes itself, concatenating "  |  "-prefixed
 * links into a string.
 */
using System;
using System.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace velrevex
{
	/// <summary>
	/// headerClassMovie 的摘要说明。
	/// </summary>
	public class headerClassMovie : System.Web.UI.UserControl
	{
		public int	CID;
		public int  classid;
		
        /// <summary>
        /// On postback neither query runs; on the first load Naviget runs before Naviget001.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                Naviget();
                Naviget001();
            }
        }
        #region  导航条
        public string Naviget001()
        {
            int id = Convert.ToInt32(Request.QueryString["ID"]);
            string dbp = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbp);
            OleDbConnection objConnection = new OleDbConnection(strConn);
            objConnection.Open();
            // Starts null, and since each matching row appends one separator and link, a channel
            // ID that matches no row returns null.
            string htmnav = null;
            string SQL = "select * from Channel where ChannelID=" + id;
            OleDbCommand Comm = new OleDbCommand(SQL, objConnection);
            OleDbDataReader objDataReader = Comm.ExecuteReader();
            String subname = "栏目首页";
            while (objDataReader.Read())
            {
                // A DBNull ChannelName makes this cast throw InvalidCastException.
                string channelName = (string)objDataReader["ChannelName"];
                htmnav += "  |  " + "<a class=Na href='listChanelMovie.aspx?id=" + objDataReader["ChannelID"] + "'>" + subname + "</a>";
            }
            objDataReader.Close();
            objConnection.Close();
            return htmnav;
        }
        public string Naviget()
        {
            int id = Convert.ToInt32(Request.QueryString["ID"]);
            string dbp = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbp);
            OleDbConnection objConnection = new OleDbConnection(strConn);
            objConnection.Open();
            string htmnav = null;
            string SQL = "select * from Class  where ChannelID=" + id;
            OleDbCommand Comm = new OleDbCommand(SQL, objConnection);
            OleDbDataReader objDataReader = Comm.ExecuteReader();
            while (objDataReader.Read())
            {
                // With classes "Drama" and "News" in channel 5, the result is "  |  <a
                // …?id=5&classID=…>Drama</a>  |  <a …>News</a>", each name passed through
                // HtmlEncode.
                htmnav += "  |  " + "<a class=Na href='ListClassMovie.aspx?id=" + objDataReader["ChannelID"] + "&classID=" + objDataReader["ClassID"] + "'>" + Server.HtmlEncode(Convert.ToString(objDataReader["ClassName"])) + "</a>";
            }
            objDataReader.Close();
            objConnection.Close();
            return htmnav;
        }
        #endregion

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN:该调用是 ASP.NET Web 窗体设计器所必需的。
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
