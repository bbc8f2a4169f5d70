/*
 * Site header control. On every request SystemBaseDataBind reads the Config row with ID 1 into
 * public string fields. On the first request, five Naviget methods each fill one DataList from the
 * Channel table, splitting channels by the ispic, issoft, isphoto and ismovie flags. Each method
 * builds its own Jet connection from the dbPath app setting. Of the nine DataList fields, this
 * code binds only DataList1, 6, 7, 8 and 9.
 */
namespace velrevex
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	///	<summary>
	///		header 的摘要说明。
	///	</summary>
	public class header : System.Web.UI.UserControl
	{
		/// <summary>
		/// Site settings copied from the Config row; they stay null when that row is missing or the
		/// read fails.
		/// </summary>
		public string WebName;
		public string WebUrl;
		public string WebLogo;
		public string WebEmail;
		public string CAddress;
		public string CTel;
		public string CQQ;
		public string Webcopyright;

		
		protected System.Web.UI.WebControls.DataList DataList2;
		protected System.Web.UI.WebControls.DataList DataList3;
		protected System.Web.UI.WebControls.DataList DataList4;
		protected System.Web.UI.WebControls.DataList DataList5;
		protected System.Web.UI.WebControls.DataList DataList6;
		protected System.Web.UI.WebControls.DataList DataList7;
		protected System.Web.UI.WebControls.DataList DataList8;
		protected System.Web.UI.WebControls.DataList DataList9;
		protected System.Web.UI.WebControls.DataList DataList1;
	
		/// <summary>
		/// SystemBaseDataBind runs before the first-request check, so the site fields are filled on
		/// every request, including postbacks.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			// The site strings are read on postbacks too (they are not kept in ViewState); the bars come back from ViewState.
			SystemBaseDataBind();
			if (!IsPostBack)
			{
				Naviget();
				Naviget1();
				Naviget2();
				Naviget3();
				Naviget4();
			}
		}
		#region    SystemBaseDataBind
		
		private void  SystemBaseDataBind()
		{
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			try
			{
				objConn.Open();
				// Reads only the row with ID 1.
				string strSQL = "select ID,WebName,WebUrl,WebLogo,WebEmail,CAddress,CTel,CQQ,Webcopyright from Config where ID=1";
				OleDbCommand objCmd = new OleDbCommand(strSQL , objConn);
				// 创建指定的OleDbCommand对象的动态记录集
				OleDbDataReader MyReader = objCmd.ExecuteReader();
				// When no row exists, a notice is written to the response and every field stays
				// null.
				if (MyReader.Read())
				{
					WebName = MyReader["WebName"].ToString();
					WebUrl = MyReader["WebUrl"].ToString();
					WebLogo = MyReader["WebLogo"].ToString();
					WebEmail = MyReader["WebEmail"].ToString();
					CAddress = MyReader["CAddress"].ToString();
					CTel = MyReader["CTel"].ToString();
					CQQ = MyReader["CQQ"].ToString();
					Webcopyright = MyReader["Webcopyright"].ToString();
					// The reader is closed inside the found-row branch; the close in finally runs
					// on every path.
					MyReader.Close();
				}
				else
					Response.Write("对不起，请先填加网站信息");
			}
			catch (Exception ex)
			{
				// Exceptions are written to the page rather than rethrown, so the header still
				// renders with any fields already set.
				Response.Write(ex.ToString());
			}
			finally
			{
				objConn.Close();
			}
		}
		#endregion

		#region    Naviget()
		private void Naviget()
		{
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			// The adapter opens the closed connection for Fill and closes it again afterwards, so
			// no explicit Open is needed here.
			OleDbDataAdapter objCmd = new OleDbDataAdapter();
			// Plain channels: all four flags false. This query and Naviget4's are the only ones
			// that test ismovie.
			objCmd.SelectCommand = new OleDbCommand("select * from Channel where ispic=false and issoft=false and isphoto=false and ismovie=false",objConn);
			//创建一个新的DataSet对象，把objCmd的记录集放入一个表名。然后绑定到DataList控件
			DataSet dsdata = new DataSet();
			// Fill runs the SELECT and stores the rows in a table named Channel, which the next
			// line binds to DataList1.
			objCmd.Fill(dsdata,"Channel");
			DataList1.DataSource = dsdata.Tables["Channel"];
			DataList1.DataBind();
			objCmd.Dispose();
			objConn.Close();
		}
		#endregion

		#region  图库
		private void Naviget1()
		{
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			OleDbDataAdapter objCmd = new OleDbDataAdapter();
			// Picture channels: ispic true, issoft and isphoto false. ismovie is not tested, so a
			// row with both ispic and ismovie set appears here.
			objCmd.SelectCommand = new OleDbCommand("select * from Channel where ispic=true and issoft=false and isphoto=false",objConn);
			//创建一个新的DataSet对象，把objCmd的记录集放入一个表名。然后绑定到DataList控件
			DataSet dsdata = new DataSet();
			// Each Naviget fills a fresh DataSet, so the five lists never share rows in memory
			// even though each table is named Channel.
			objCmd.Fill(dsdata,"Channel");
			DataList6.DataSource = dsdata.Tables["Channel"];
			DataList6.DataBind();
			objCmd.Dispose();
			objConn.Close();
		}
		#endregion
		#region  下载专区
		private void Naviget2()
		{
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			OleDbDataAdapter objCmd = new OleDbDataAdapter();
			// Download channels: issoft true with ispic and isphoto false; ismovie is not tested.
			objCmd.SelectCommand = new OleDbCommand("select * from Channel where ispic=false and issoft=true and isphoto=false",objConn);
			//创建一个新的DataSet对象，把objCmd的记录集放入一个表名。然后绑定到DataList控件
			DataSet dsdata = new DataSet();
			objCmd.Fill(dsdata,"Channel");
			DataList7.DataSource = dsdata.Tables["Channel"];
			DataList7.DataBind();
			objCmd.Dispose();
			objConn.Close();
		}
		#endregion
		#region   相册
		private void Naviget3()
		{
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			OleDbDataAdapter objCmd = new OleDbDataAdapter();
			// Photo channels: isphoto true with ispic and issoft false; ismovie is not tested.
			objCmd.SelectCommand = new OleDbCommand("select * from Channel where ispic=false and issoft=false and isphoto=true",objConn);
			//创建一个新的DataSet对象，把objCmd的记录集放入一个表名。然后绑定到DataList控件
			DataSet dsdata = new DataSet();
			objCmd.Fill(dsdata,"Channel");
			DataList8.DataSource = dsdata.Tables["Channel"];
			DataList8.DataBind();
			objCmd.Dispose();
			objConn.Close();
		}
		#endregion

		#region  电影
		private void Naviget4()
		{
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			OleDbDataAdapter objCmd = new OleDbDataAdapter();
			// Movie channels need ismovie true and the other three flags false. A row with both
			// ismovie and ispic set shows in DataList6, not here.
			objCmd.SelectCommand = new OleDbCommand("select * from Channel where ispic=false and issoft=false and isphoto=false and ismovie=true",objConn);
			//创建一个新的DataSet对象，把objCmd的记录集放入一个表名。然后绑定到DataList控件
			DataSet dsdata = new DataSet();
			objCmd.Fill(dsdata,"Channel");
			DataList9.DataSource = dsdata.Tables["Channel"];
			DataList9.DataBind();
			objCmd.Dispose();
			objConn.Close();
		}
		#endregion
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
