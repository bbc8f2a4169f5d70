/*
 * Lists the linklei categories, newest id first, in a DataGrid paged by an AspNetPager. Page_Load
 * redirects visitors who are not logged in. On the first request it stores count(*) as RecordCount
 * and calls BindGrid. Each PageChanged event sets the new index and rebinds. BindGrid fills the
 * page slice and the full table, binds the slice and writes the totals and current page into the
 * pager.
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
	/// Admin_linkLeilist 的摘要说明。
	/// </summary>
	public class Admin_linkLeilist : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid GonGaoGrid;
		protected Wuqi.Webdiyer.AspNetPager haha;

		private void Page_Load(object sender, System.EventArgs e)
		{	
			if(Session["AdminName"]==null)
				Response.Redirect("Admin_Login.aspx");
			if(!IsPostBack)
			{
				// This count uses a fixed relative path, unlike the dbPath setting read in
				// BindGrid, so the two must resolve to the same file.
				OleDbConnection myconn = new OleDbConnection("provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath (""+"../DataBase/DataBase.mdb"+"")+";");
				OleDbCommand mycmd = new OleDbCommand("select count(*) from linklei",myconn);
				myconn.Open();
				haha.RecordCount = (int)mycmd.ExecuteScalar();
				myconn.Close();
				BindGrid();
			} 
		}
		//下面的函数的作用是将友情链接分类显示在页面上。
		protected void BindGrid()
		{
			//这四行的作用是可以动态的得到数据库的位置，因为数据库的位置可能会
			//更换，如果只需要修改web.conf这个文件，不需要修改C#文件。
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+this.Server.MapPath(dbPath);
			OleDbConnection nwdConn=new OleDbConnection(ConnStr);
			nwdConn.Open();
			string strSql="select * from linklei order by id desc";
			OleDbDataAdapter nwdAdapter=new OleDbDataAdapter(strSql,nwdConn);
			DataSet nwdDataSet=new DataSet();
			// Example: PageSize 10 on page 5 skips 40 rows and loads at most 10.
			nwdAdapter.Fill(nwdDataSet,haha.PageSize * (haha.CurrentPageIndex-1) ,haha.PageSize,"CurDataTable");
			// All rows are filled only so their count can set VirtualItemCount.
			nwdAdapter.Fill(nwdDataSet,"AllDataTable");
			GonGaoGrid.VirtualItemCount = nwdDataSet.Tables["AllDataTable"].Rows.Count;
			this.GonGaoGrid.DataSource = nwdDataSet.Tables["CurDataTable"] ; 
			this.GonGaoGrid.DataBind();
			//下面的是将AspNetPage上要显示 的信息初始化。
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
			this.haha.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.haha_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

	
//下面的函数的是当分页控中的页数变化的时候 调用 的函数。
private void haha_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
{
	// BindGrid reads CurrentPageIndex, so it is assigned before the rebind.
	haha.CurrentPageIndex = e.NewPageIndex;
BindGrid();
}
}
}
