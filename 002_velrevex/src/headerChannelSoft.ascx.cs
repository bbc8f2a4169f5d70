/*
 * Builds two HTML navigation strings for a channel header. Naviget returns one link per Class row
 * of the channel whose ID comes from the query string, pointing at ListClassSoft.aspx, and
 * Naviget001 returns a channel home link to listChanelSoft.aspx with a fixed label. Both methods
 * read the Jet database path from the dbPath app setting and open their own connection. Each
 * appends links to a string that starts as null, then closes the reader and connection before
 * returning it.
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
	/// headerChannelSoft 的摘要说明。
	/// </summary>
	public class headerChannelSoft : System.Web.UI.UserControl
	{
		public int	CID;
        /// <summary>
        /// Both builders run only on the first request and not on postbacks, Naviget first; each
        /// opens and closes its own connection.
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
            // A missing ID parameter converts to 0, while non-numeric text makes Convert.ToInt32
            // throw FormatException before any connection is opened.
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
                htmnav += "  |  " + "<a class=Na href='listChanelSoft.aspx?id=" + objDataReader["ChannelID"] + "'>" + subname + "</a>";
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
                // Each row adds "  |  " plus a link, so classes A and B give "  |  <a…>A</a>  |
                // <a…>B</a>"; only ClassName goes through HtmlEncode.
                htmnav += "  |  " + "<a class=Na href='ListClassSoft.aspx?id=" + objDataReader["ChannelID"] + "&classID=" + objDataReader["ClassID"] + "'>" + Server.HtmlEncode(Convert.ToString(objDataReader["ClassName"])) + "</a>";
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
