/*
 * Lists the articles of one class inside one channel, picked by the ID and classID query values,
 * in a grid paged by an AspNetPager. It also builds strings of navigation links. The first request
 * counts the matching rows into the pager, binds the first page, then runs Naviget and Naviget001.
 * Page clicks reach haha_PageChanged, which sets the new page and binds again. Each method opens
 * and closes its own connection.
 */
using System;
using System.Configuration;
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
	/// ListClass 的摘要说明。
	/// </summary>
	public class ListClass : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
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
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				int id=Convert.ToInt32(Request.QueryString["ID"]);
				int classid=Convert.ToInt32(Request.QueryString["classID"]);
				string strconn;
				OleDbConnection conn;
				OleDbCommand cmd;
				strconn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("DataBase/DataBase.mdb")+";";
				conn=new OleDbConnection(strconn);
				// A row is counted only if both query values match it. A missing value becomes 0
				// through Convert.ToInt32.
				cmd=new OleDbCommand("select count(*) from Article where ChannelID="+id+" and ClassID="+classid+"",conn);
				conn.Open();
				haha.RecordCount=Convert.ToInt32(cmd.ExecuteScalar());
				conn.Close();
				BindGrid();
				Naviget();
				Naviget001();
			}
		}
		protected  void BindGrid()
		{
			
			int classid=Convert.ToInt32(Request.QueryString["classID"]);
			int id=Convert.ToInt32(Request.QueryString["ID"]);
			string dbPath =System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string connStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection conn=new OleDbConnection(connStr);
			
			conn.Open();
			string sql="select * from Article where ChannelID="+id+" and ClassID="+classid+" order by ArticleID desc";
			OleDbDataAdapter ada=new OleDbDataAdapter(sql,conn);
			DataSet ds=new DataSet();
			// Skips PageSize*(page-1) rows. With PageSize 20 on page 2, the fill starts at row 21
			// and keeps at most 20 rows.
			ada.Fill(ds,haha.PageSize*(haha.CurrentPageIndex-1),haha.PageSize,"CurDataTable");
			// This second fill reads the whole result only to supply the row count for the grid's
			// VirtualItemCount.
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
		/// <summary>
		/// Appends a "  |  " separator and a link to ListChannel.aspx for each Channel row with the
		/// ID value, labelled with the fixed subname text. htmnav starts as null, so no matching
		/// row gives null. For channel 5 the output is the separator, then &lt;a class=Na
		/// href='ListChannel.aspx?id=5'&gt;, the label, and &lt;/a&gt;.
		/// </summary>
		public string Naviget001()
		{
			int id=Convert.ToInt32(Request.QueryString["ID"]);
			string dbPath =System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string connStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection conn=new OleDbConnection(connStr);
			

			conn.Open();
			string htmnav=null;
			string sql="select * from Channel where ChannelID="+id;
			OleDbCommand cmd=new OleDbCommand(sql,conn);
			
			OleDbDataReader dr=cmd.ExecuteReader();
			string subname="栏目首页";
			string tempName=subname;
			while(dr.Read())
			{
				tempName=(string)dr["ChannelName"];
				htmnav+="  |  ";

				htmnav+="<a class=Na href='ListChannel.aspx?id="+dr["ChannelID"]+"'>"+subname+"</a>";

			}
			dr.Close();
			conn.Close();
			return htmnav;
		}
		/// <summary>
		/// For each Class row of the channel, appends a "  |  " separator and a link to
		/// ListClass.aspx carrying that row's ChannelID and ClassID, with the HTML-encoded class
		/// name as the link text. The query has no ORDER BY, so the links follow the database's row
		/// order. No rows give null.
		/// </summary>
		public string Naviget()
		{
			int id=Convert.ToInt32(Request.QueryString["ID"]);
			string dbPath =System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string connStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection conn=new OleDbConnection(connStr);
			

			conn.Open();
			string htmnav=null;
			string sql="select * from Class  where ChannelID="+id;
			OleDbCommand cmd=new OleDbCommand(sql,conn);
			
			OleDbDataReader dr=cmd.ExecuteReader();
			while(dr.Read())
			{
				htmnav+="  |  ";
				// Convert.ToString turns a DBNull name into an empty string, so that class still
				// gets a link, with empty text.
				htmnav+="<a class=Na href='ListClass.aspx?id="+dr["ChannelID"]+"&classID="+dr["ClassID"]+"'>"+Server.HtmlEncode(Convert.ToString(dr["ClassName"]))+"</a>";

			}
			dr.Close();
			conn.Close();
			return htmnav;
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
		/// The index is set first because BindGrid computes the fill offset from it.
		/// </summary>
		private void haha_PageChanged(object src,PageChangedEventArgs e){
			haha.CurrentPageIndex=e.NewPageIndex;
			BindGrid();
		}
	}
}
