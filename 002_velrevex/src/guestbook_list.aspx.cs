/*
 * Admin-only page that lists guestbook rows newest first, one page at a time, through a DataGrid
 * and an AspNetPager named haha. On the first request it counts all rows into haha.RecordCount and
 * binds the grid. Each PageChanged event stores the new index and rebinds. BindGrid loads only the
 * current page's slice for display, sets the grid's virtual count, and writes the total, page
 * count and current page into the pager's info text.
 */
namespace velrevex
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		guestbook_list 的摘要说明。
	/// </summary>
	public class guestbook_list : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid GonGaoGrid;
		protected Wuqi.Webdiyer.AspNetPager haha;
		
		#region  检查时候登陆
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Session["AdminName"]==null)
				Response.Redirect("Admin/Admin_Login.aspx");
			if(!this.IsPostBack)
			{
				// The count reads DataBase/lyb.mdb directly, while BindGrid uses the path from the
				// lyb app setting. Both must name the same file for the count and the grid to
				// agree.
				OleDbConnection myConnection=new OleDbConnection("provider=Microsoft.jet.OLEDB.4.0;data Source="+this.Server.MapPath("DataBase/lyb.mdb")+";");
			
				OleDbCommand myCommand=new OleDbCommand("select count(*) from lyb",myConnection);
				myConnection.Open();
				// The finally closes the connection even if ExecuteScalar or the int cast throws.
				try{ haha.RecordCount=(int)myCommand.ExecuteScalar(); }
				finally{ myConnection.Close(); }

				BindGrid();
			}
			
		}
		#endregion
		#region  
		protected void BindGrid()
		{
			//实列化一个数据库链接
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["lyb"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection myConnection = new OleDbConnection(strConnString);
			myConnection.Open();
			string str="select * from lyb order by id desc";
			OleDbDataAdapter myCommand = new OleDbDataAdapter(str,myConnection);
			DataSet ds=new DataSet();
			// Skips PageSize*(CurrentPageIndex-1) rows and keeps the next PageSize, so
			// CurrentPageIndex is treated as 1-based. With PageSize 10 on page 3, rows 21 to 30 of
			// the descending list land in CurDataTable.
			myCommand.Fill(ds, haha.PageSize*(haha.CurrentPageIndex-1), haha.PageSize ,"CurDataTable" );
			// Loads every row into AllDataTable; its row count becomes VirtualItemCount.
			myCommand.Fill(ds,"AllDataTable");
			GonGaoGrid.VirtualItemCount=ds.Tables["AllDataTable"].Rows.Count;
			GonGaoGrid.DataSource=ds.Tables["CurDataTable"];
			GonGaoGrid.DataBind();

			// The total shown comes from RecordCount, the count set in Page_Load, not from
			// AllDataTable's row count.
			haha.CustomInfoText=" 共有留言<font color=\"blue\"><b>"+
				haha.RecordCount.ToString() +"</b></font>条";           //在自定义信息中加入总条数
			haha.CustomInfoText+=" 共有<font color=\"blue\"><b>"+haha.PageCount.ToString()+"</b></font>页";
			haha.CustomInfoText+=" 当前为第<font color=\"red\"><b>"+haha.CurrentPageIndex.ToString()+"</b></font>页";	
			myCommand.Dispose();
			myConnection.Close();

		}
		#endregion

		#region   Web 窗体设计器生成的代码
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
			this.haha.PageChanged +=new Wuqi.Webdiyer.PageChangedEventHandler(haha_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region   分页
		private void haha_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			// The index must be set before BindGrid, because the fill offset is computed from
			// CurrentPageIndex.
			haha.CurrentPageIndex = e.NewPageIndex;
			BindGrid();
		}
		#endregion
	}
}
