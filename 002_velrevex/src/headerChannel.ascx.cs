/*
 * Navigation control for a general channel, chosen by the ID query value. Naviget turns each Class
 * row of the channel into a link to ListClass.aspx carrying the channel and class IDs. Naviget001
 * adds one fixed-label link to ListChannel.aspx for the channel. Each method opens its own Jet
 * connection from the dbPath app setting and returns null when no row matches. Page_Load calls
 * both on the first request.
 */
namespace velrevex
{
	using System;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	///	<summary>
	///		headerChannel 的摘要说明。
	///	</summary>
	public class headerChannel : System.Web.UI.UserControl
	{
		public int CID;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				Naviget();
				Naviget001();
			}
		}
		public string Naviget001()
		{
			// Convert.ToInt32 gives 0 for a missing ID and throws on non-numeric text.
			int LanmuID   =Convert.ToInt32(Request.QueryString["ID"]);
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			objConn.Open();
			string nNav = null;
			string strSQL = "select * from Channel where ChannelID=" + LanmuID;
			OleDbCommand objCmd = new OleDbCommand(strSQL , objConn);
			// 创建指定的OleDbCommand对象的动态记录集
			OleDbDataReader MyReader = objCmd.ExecuteReader();
			// This fixed label is the text of every link the method emits.
			string subname="栏目首页";
			string lanmuname=subname;
			while (MyReader.Read())
			{
				lanmuname   =(string)MyReader["ChannelName"];
				// The separator precedes each link: channel 3 yields " | <a class=Na
				// href='ListChannel.aspx?id=3'>" followed by the label and "</a>".
				nNav += "  |  ";
				nNav += "<a class=Na href='ListChannel.aspx?id=" + MyReader["ChannelID"] + "'>"+subname+"</a>";
			}
			MyReader.Close();
			objConn.Close();
			return nNav;
		}

		public string Naviget()
		{
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			int lanmuid   =Convert.ToInt32(Request.QueryString["ID"]);
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			objConn.Open();
			string nNav = null;
			string strSQL = "select * from Class  where ChannelID=" + lanmuid;
			OleDbCommand objCmd = new OleDbCommand(strSQL , objConn);
			// 创建指定的OleDbCommand对象的动态记录集
			OleDbDataReader MyReader = objCmd.ExecuteReader();
			while (MyReader.Read())
			{
				nNav += "  |  ";
				// Only ClassName is HTML-encoded; ChannelID and ClassID are written as read into
				// the query string of each ListClass.aspx link.
				nNav += "<a class=Na href='ListClass.aspx?id=" + MyReader["ChannelID"] +"&classID="+MyReader["ClassID"]+ "'>"+Server.HtmlEncode(Convert.ToString(MyReader["ClassName"]))+"</a>";
			}
			MyReader.Close();
			objConn.Close();
			return nNav;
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
		///	</summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
