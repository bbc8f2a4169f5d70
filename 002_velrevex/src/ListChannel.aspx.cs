/*
 * Lists the articles of one channel, picked by the ID query value, in a grid paged by an
 * AspNetPager. On the first request Page_Load counts the matching rows into the pager and calls
 * BindGrid. Later page clicks come back through haha_PageChanged, which moves the pager to the new
 * page and binds again. BindGrid reads only that page's rows, plus the full result for the grid's
 * virtual count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;  
using Wuqi.Webdiyer;

namespace velrevex
{
	/// <summary>
	/// ListChannel 的摘要说明。
	/// </summary>
	public class ListChannel : System.Web.UI.Page
	{
		public string WebName;
		public string WebUrl;
		public string WebLogo;
		public string WebEmail;
		public string CAddress;
		public string CTel;
		public string CQQ;
		public string Webcopyright;

		#region 窗体设计器生成的代码
		protected Wuqi.Webdiyer.AspNetPager haha;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		private void Page_Load(object sender, System.EventArgs e)
		{

			if(!this.Page.IsPostBack)
			{
				// Convert.ToInt32 turns a missing ID into 0 and throws FormatException on
				// non-numeric text.
				int id=Convert.ToInt32(Request.QueryString["ID"]);
				string strconn;
				OleDbConnection conn;
				OleDbCommand cmd;
				strconn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("DataBase/DataBase.mdb")+";";
				conn=new OleDbConnection(strconn);
				cmd=new OleDbCommand("select count(*) from Article where ChannelID="+id+"",conn);
				conn.Open();
				// The count comes from the fixed DataBase/DataBase.mdb path, while BindGrid opens
				// the file named by the dbPath setting. The pager's totals match the grid only
				// when both name the same file.
				haha.RecordCount=Convert.ToInt32(cmd.ExecuteScalar());
				conn.Close();
				BindGrid();
	
			}
		}
		protected  void BindGrid()
		{
			
			int id=Convert.ToInt32(Request.QueryString["ID"]);
			string dbPath =System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string connStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection conn=new OleDbConnection(connStr);
			
			conn.Open();
			string sql="select * from Article where ChannelID="+id+" order by ArticleID desc";
			OleDbDataAdapter ada=new OleDbDataAdapter(sql,conn);
			DataSet ds=new DataSet();
			// The pager page starts at 1. With PageSize 10 on page 3, the fill skips 20 rows and
			// keeps rows 21 to 30.
			ada.Fill(ds,haha.PageSize*(haha.CurrentPageIndex-1),haha.PageSize,"CurDataTable");
			ada.Fill(ds,"AllDataTable");
			DataGrid1.VirtualItemCount=ds.Tables["AllDataTable"].Rows.Count;
			DataGrid1.DataSource=ds.Tables["CurDataTable"];
			DataGrid1.DataBind();
			haha.CustomInfoText=" 共有留言<font color=\"blue\"><b>"+haha.RecordCount.ToString()+"</b></font>条";
			haha.CustomInfoText+=" 共有<font color=\"blue\"><b>"+haha.PageCount.ToString()+"</b></font>页";
			haha.CustomInfoText+=" 当前为第<font color=\"red\"><b>"+haha.CurrentPageIndex.ToString()+"</b></font>页";
			ada.Dispose();
			conn.Close();
		}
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
			this.haha.PageChanged += new PageChangedEventHandler(haha_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The new index is stored before BindGrid, because BindGrid reads CurrentPageIndex to pick
		/// the rows to show.
		/// </summary>
		private void haha_PageChanged(object src,PageChangedEventArgs e){
			haha.CurrentPageIndex=e.NewPageIndex;
			BindGrid();
		}
	}
}
