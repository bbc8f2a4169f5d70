/*
 * Shows the Channel table one page at a time in a DataGrid driven by an AspNetPager. On the first
 * request Page_Load stores count(*) as the pager's RecordCount and calls BindGrid. A later page
 * click sets CurrentPageIndex and calls BindGrid again. BindGrid loads the current slice and all
 * rows, binds the slice, and writes a summary of total records, page count and current page into
 * the pager.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using Wuqi.Webdiyer;

namespace velrevex.Admin
{
	/// <summary>
	/// Admin_ListChannel 的摘要说明。
	/// </summary>
	public class Admin_ListChannel : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid ChannelGrid;
		protected Wuqi.Webdiyer.AspNetPager haha;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["AdminName"]==null)
				Response.Redirect("Admin_Login.aspx");
			if(!IsPostBack)
			{
				// This count uses a fixed relative path while BindGrid uses the dbPath setting, so
				// both must name the same file for the totals to agree.
				OleDbConnection myconn = new OleDbConnection("provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath (""+"../DataBase/DataBase.Mdb"+"")+";");
				OleDbCommand mycmd = new OleDbCommand("select count(*) from Channel",myconn);
				myconn.Open();
				haha.RecordCount = (int)mycmd.ExecuteScalar();
				myconn.Close();
				BindGrid();
			} 
		}
		//下面的函数的作用是得到数据库中的栏目，并且在Web页上显示。
		protected void BindGrid()
		{
			//下面的四行是可以动态得到数据库的位置。
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+this.Server.MapPath(dbPath);
			OleDbConnection nwdConn=new OleDbConnection(ConnStr);
			nwdConn.Open();
			string strSql="select * from Channel order by ChannelID desc";
			OleDbDataAdapter nwdAdapter=new OleDbDataAdapter(strSql,nwdConn);
			DataSet nwdDataSet=new DataSet();
			// The start row is PageSize times the one-based page minus one: PageSize 10 on page 3
			// skips 20 rows and takes 10.
			nwdAdapter.Fill(nwdDataSet,haha.PageSize * (haha.CurrentPageIndex-1) ,haha.PageSize,"CurDataTable");
			// All rows are loaded a second time only so they can be counted for VirtualItemCount.
			nwdAdapter.Fill(nwdDataSet,"AllDataTable");
			ChannelGrid.VirtualItemCount = nwdDataSet.Tables["AllDataTable"].Rows.Count;
			this.ChannelGrid.DataSource = nwdDataSet.Tables["CurDataTable"] ; 
			this.ChannelGrid.DataBind();
			//下面的是设置AspNetPager上要显示的信息
			haha.CustomInfoText=" 共有留言<font color=\"blue\"><b>"+haha.RecordCount.ToString()+"</b></font>条";
			haha.CustomInfoText+=" 共有<font color=\"blue\"><b>"+ haha.PageCount.ToString() +"</b></font>页";
			haha.CustomInfoText+=" 当前为第<font color=\"red\"><b>"+haha.CurrentPageIndex.ToString()+"</b></font>页"; 
			nwdAdapter.Dispose();
			nwdConn.Close();   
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
			this.ChannelGrid.SelectedIndexChanged += new System.EventHandler(this.ChannelGrid_SelectedIndexChanged);
			this.haha.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.haha_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ChannelGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		
		//下面的函数是在分页控件上的页数变化的时候调用的函数。
		private void haha_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			// The index is set before BindGrid because BindGrid computes its start row from it.
			haha.CurrentPageIndex = e.NewPageIndex;
BindGrid();
}
}
}
