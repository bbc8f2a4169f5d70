/*
 * Supplies a photo section header with two HTML link strings keyed by the channel ID in the query
 * string. Naviget reads every Class row for that channel and links each to ListClassPhoto.aspx
 * with its ChannelID and ClassID. Naviget001 reads the Channel row and links listChanelPhoto.aspx
 * under a fixed label. The two methods are independent: each opens a Jet connection from the
 * dbPath setting, walks a data reader, and closes both before returning.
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
	///		headerClassPhoto 的摘要说明。
	/// </summary>
	public class headerClassPhoto : System.Web.UI.UserControl
	{
		public int	CID;
		public int  classid;
		
		public string WebName;
		public string WebUrl;
		public string WebLogo;
		public string WebEmail;
		public string CAddress;
		public string CTel;
		public string CQQ;
		public string Webcopyright;   

        /// <summary>
        /// Guarded by IsPostBack, so both database reads happen once on the first request and are
        /// skipped when the page posts back.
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
            // An absent ID yields 0 and a non-integer value throws FormatException; the parsed
            // number is placed into the SQL text.
            int id = Convert.ToInt32(Request.QueryString["ID"]);
            string dbp = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbp);
            OleDbConnection objConnection = new OleDbConnection(strConn);
            objConnection.Open();
            string htmnav = null;
            string SQL = "select * from Channel where ChannelID=" + id;
            OleDbCommand Comm = new OleDbCommand(SQL, objConnection);
            OleDbDataReader objDataReader = Comm.ExecuteReader();
            String subname = "栏目首页";
            while (objDataReader.Read())
            {
                string channelName = (string)objDataReader["ChannelName"];
                htmnav += "  |  " + "<a class=Na href='listChanelPhoto.aspx?id=" + objDataReader["ChannelID"] + "'>" + subname + "</a>";
            }
            objDataReader.Close();
            objConnection.Close();
            // Returns null, not an empty string, when the Channel query matched no row.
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
                // Convert.ToString maps a DBNull ClassName to an empty string before HtmlEncode,
                // so such a row still adds a separator and a link with empty text.
                htmnav += "  |  " + "<a class=Na href='ListClassPhoto.aspx?id=" + objDataReader["ChannelID"] + "&classID=" + objDataReader["ClassID"] + "'>" + Server.HtmlEncode(Convert.ToString(objDataReader["ClassName"])) + "</a>";
            }
            objDataReader.Close();
            objConnection.Close();
            return htmnav;
        }
        #endregion

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches Page_Load to the Load event before base.OnInit runs the
        /// base initialization.
        /// </summary>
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
