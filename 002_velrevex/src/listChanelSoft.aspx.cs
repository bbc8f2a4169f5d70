/*
 * Lists the soft rows of one channel, picked by the ID query value, in a grid paged by an
 * AspNetPager. The first request counts the rows into the pager and binds the first page. Page
 * clicks arrive in haha_PageChanged, which updates the pager's page and binds again.
 */
namespace velrevex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Data.OleDb;  
	using Wuqi.Webdiyer;

	/// <summary>
	///		listChanelSoft 的摘要说明。
	/// </summary>
	public class listChanelSoft : System.Web.UI.Page
	{
		#region 窗体设计器生成的代码
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected Wuqi.Webdiyer.AspNetPager haha;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				// A missing ID becomes 0 through Convert.ToInt32, and non-numeric text throws.
				int id=Convert.ToInt32(Request.QueryString["ID"]);
				string strconn;
				OleDbConnection conn;
				OleDbCommand cmd;
				strconn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("DataBase/DataBase.mdb")+";";
				conn=new OleDbConnection(strconn);
				// This count uses the fixed DataBase/DataBase.mdb path, while BindGrid opens the
				// dbPath setting. The pager totals match the grid only if both name the same file.
				cmd=new OleDbCommand("select count(*) from soft where ChannelID="+id+"",conn);
				conn.Open();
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
			string sql="select * from soft where ChannelID="+id+" order by Soft_ID desc";
			OleDbDataAdapter ada=new OleDbDataAdapter(sql,conn);
			DataSet ds=new DataSet();
			// The skip is PageSize*(page-1). For PageSize 15 on page 2, rows 16 to 30 are read,
			// newest Soft_ID first.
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
		/// CurrentPageIndex is updated first, because BindGrid derives the rows and the page text
		/// from it.
		/// </summary>
		private void haha_PageChanged(object src,PageChangedEventArgs e){
			haha.CurrentPageIndex=e.NewPageIndex;
			BindGrid();
		}


	}
}
