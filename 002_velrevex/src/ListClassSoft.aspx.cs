/*
 * Counts the soft rows for one channel and class, hands that total to the pager, and binds the
 * first page of rows into the grid on the first request. Each pager page change stores the new
 * index and rebinds. BindGrid reads the ID and classID query values again on every bind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using Wuqi.Webdiyer;

namespace velrevex
{
	/// <summary>
	/// ListClassSoft 的摘要说明。
	/// </summary>
	public class ListClassSoft : System.Web.UI.Page
	{
		/// <summary>
		/// Pager control. BindGrid reads its PageSize and 1-based CurrentPageIndex to choose the
		/// rows, and its RecordCount, PageCount and CurrentPageIndex for the info text.
		/// </summary>
		protected Wuqi.Webdiyer.AspNetPager haha;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// A missing ID or classID converts to 0, and a non-numeric value throws
				// FormatException.
				int id=System.Convert.ToInt32(Request.QueryString["ID"]);
				int classid=System.Convert.ToInt32(Request.QueryString["classID"]);
				// The count reads the fixed DataBase/DataBase.mdb path, while BindGrid uses the
				// dbPath setting, so both must name the same file for the pager total to match the
				// grid.
				OleDbConnection conn=new OleDbConnection("provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("DataBase/DataBase.mdb")+";");
				OleDbCommand mysqlcomm=new OleDbCommand("select count(*) from soft where ChannelID="+id+" and ClassID="+classid+"",conn);
				conn.Open();
				// RecordCount is assigned only here, on the first request, and page changes reuse
				// it.
				haha.RecordCount=(int)mysqlcomm.ExecuteScalar();
				conn.Close();
				BindGrid();
			}
		}

		/// <summary>
		/// DataBind into DataGrid1
		/// </summary>
		protected void BindGrid()
		{
			int classid=System.Convert.ToInt32(Request.QueryString["classID"]);
			int id=System.Convert.ToInt32(Request.QueryString["ID"]);
			string dbPath=System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
            string strCon="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection objConnection =new OleDbConnection(strCon);
			objConnection.Open();
			string strSQL="select * from soft where ChannelID="+id+" and ClassID="+classid+" order by Soft_ID desc";
			OleDbDataAdapter objCmd =new OleDbDataAdapter (strSQL,objConnection);
			
			DataSet objData=new DataSet();
			// Loads only the current page. With PageSize 10 and CurrentPageIndex 3, the start
			// record is 10*(3-1)=20 and up to 10 rows go into CurDataTable.
			objCmd.Fill(objData,haha.PageSize*(haha.CurrentPageIndex-1),haha.PageSize,"CurDataTable");
			
			//填充模拟分页的全部数据表格(执行两次，一次数据库分页数据，一次全部数据)
			objCmd.Fill(objData,"AllDataTable");

			// The virtual count tells the grid how many rows exist in all, although its source
			// table holds a single page.
			DataGrid1.VirtualItemCount=objData.Tables["AllDataTable"].Rows.Count;
			DataGrid1.DataSource=objData.Tables["CurDataTable"];
			DataGrid1.DataBind();
			
			haha.CustomInfoText=" 共有留言<font color=\"blue\"><b>"+haha.RecordCount.ToString()+"</b></font>条";
			haha.CustomInfoText+=" 共有<font color=\"blue\"><b>"+haha.PageCount.ToString()+"</b></font>页";   
			haha.CustomInfoText+=" 当前为第<font color=\"red\"><b>"+haha.CurrentPageIndex.ToString()+"</b></font>页";   

			objCmd.Dispose();     
			objConnection.Close();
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
			this.haha.PageChanged += new PageChangedEventHandler(haha_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void haha_PageChanged(object src,PageChangedEventArgs e)
		{
			// The index must be stored before BindGrid runs, because BindGrid computes the row
			// offset from it.
			haha.CurrentPageIndex=e.NewPageIndex;
			BindGrid();
		}
	}
}
