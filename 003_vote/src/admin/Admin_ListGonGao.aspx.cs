/*
 * Admin page that lists announcements in a DataGrid with custom paging. BindGrid fills one table
 * with only the current page's rows, starting at StartIndex. It fills a second table with all rows
 * so the grid's VirtualItemCount holds the total and the pager can show every page. The
 * page-change handler sets the new index and offset, then rebinds. Requests without a session are
 * redirected to login first.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
namespace vote.admin
{
	/// <summary>
	/// Admin_ListGonGao 的摘要说明。
	/// </summary>
	public class Admin_ListGonGao : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid GonGaoGrid;
		/// <summary>
		/// StartIndex is not kept between requests. It is 0 on each new page object and is set only
		/// by the paging handler just before BindGrid.
		/// </summary>
		private int StartIndex=0;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Session["flag"]==null || Session["flag"].ToString()=="false")
			{
				Response.Redirect("../login.aspx");
			}
			if(!IsPostBack)
			BindGrid();
		}

		protected void BindGrid()
		{		
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];			
			string strCon = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection myCon=new OleDbConnection(strCon);
			string strC="select * from GonGao";
            OleDbDataAdapter OldAdapter=new OleDbDataAdapter(strC,myCon);
			DataSet MyDS=new DataSet();
			// Fill with a start record and a maximum count keeps at most PageSize rows, beginning
			// at StartIndex, in CurDataTable.
			OldAdapter.Fill(MyDS,StartIndex,this.GonGaoGrid.PageSize,"CurDataTable");
			OldAdapter.Fill(MyDS,"AllDataTable");
 
			GonGaoGrid.VirtualItemCount=MyDS.Tables["AllDataTable"].Rows.Count;
			this.GonGaoGrid.DataSource=MyDS.Tables["CurDataTable"];
			this.GonGaoGrid.DataBind();	 			
		}
		private void GonGaoGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			GonGaoGrid.CurrentPageIndex=e.NewPageIndex;
			// Example: PageSize 10 and new page index 2 give StartIndex 20, so rows 20 to 29 are
			// shown.
			StartIndex=GonGaoGrid.PageSize*GonGaoGrid.CurrentPageIndex;
			BindGrid(); 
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
			this.GonGaoGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.GonGaoGrid_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
