/*
 * Lists the pl table to a logged-in administrator, newest plid first, one pager page at a time,
 * and deletes the checked rows. The first request counts the rows into the pager haha and calls
 * BindGrid. Page changes go through haha_PageChanged, which stores the new index and rebinds.
 * deleteall_Click reads the checkbox and id label in each grid row and builds one parameterised
 * delete for all checked ids.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Configuration;

namespace velrevex.Admin	
{
	public class admin_listpl : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid GonGaoGrid;
		protected System.Web.UI.WebControls.Button deleteall;

		protected Wuqi.Webdiyer.AspNetPager haha;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["AdminName"]==null)
			{
				Response.Redirect("Admin_Login.aspx");  		
			}
			if(!IsPostBack)
			{	
				OleDbConnection myconnection8=new OleDbConnection("provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../DataBase/DataBase.mdb")+";");
				OleDbCommand mycommand8 = new OleDbCommand("select count(*) from pl",myconnection8);
				myconnection8.Open();
				// RecordCount is set before BindGrid so that PageCount is ready for the info text.
				haha.RecordCount=(int)mycommand8.ExecuteScalar();
				myconnection8.Close();
				BindGrid();
			}
		}

		protected void BindGrid()
		{
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string connstr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection conn=new OleDbConnection(connstr);
			conn.Open();
			string sql="select * from pl order by plid desc";
			//下面创建了一个记录集.这是本案例的核心语句 
			OleDbDataAdapter myCommand=new OleDbDataAdapter(sql,conn);
			DataSet ds = new DataSet();
			// The start row is (CurrentPageIndex-1)*PageSize; page 5 with PageSize 10 begins at
			// row 40.
			myCommand.Fill(ds,(haha.CurrentPageIndex-1)*haha.PageSize,haha.PageSize,"CurDataTable");                   //使用DataSet存入当前页的记录集
			myCommand.Fill(ds,"AllDataTable");                     //使用DataSet存入所有符合条件的记录集

			//为datagrid指定数据源,此方法极其重要,必须为数据网络重新指定数据连接
			GonGaoGrid.VirtualItemCount=ds.Tables["AllDataTable"].Rows.Count;    
			GonGaoGrid.DataSource=ds.Tables["CurDataTable"];
			GonGaoGrid.DataBind();

			//以下几句用来显示当前页数，总页数
			haha.CustomInfoText=" 共有留言<font color=\"blue\"><b>"+haha.RecordCount.ToString()+"</b></font>条";
			haha.CustomInfoText+=" 共有<font color=\"blue\"><b>"+haha.PageCount.ToString()+"</b></font>页";
			haha.CustomInfoText+=" 当前为第<font color=\"red\"><b>"+haha.CurrentPageIndex.ToString()+"</b></font>页";
			
			myCommand.Dispose();
			conn.Close();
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
			this.deleteall.Click += new System.EventHandler(this.deleteall_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		//haha控件的事件处理程序
		private void haha_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			haha.CurrentPageIndex=e.NewPageIndex;
			BindGrid();						//重新绑定
		}

		private void deleteall_Click(object sender, System.EventArgs e)
		{
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string connstr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection conn=new OleDbConnection(connstr);
			string sql="";
			CheckBox CBSelect;
			OleDbCommand mycommand1=new OleDbCommand();
			// Only the rows of the page now in GonGaoGrid are checked, so only ids on that page
			// can be deleted.
			foreach(DataGridItem dgi in GonGaoGrid.Items)
			{

				// Each grid item must contain a CheckBox with the id selects; otherwise the cast
				// gives null and the Checked test throws.
				CBSelect=(CheckBox)dgi.FindControl("selects");
				if(CBSelect.Checked)
				{
					// The id comes from the Label seleid in the same row; int.Parse throws if its
					// trimmed text is not an integer.
					int plid=int.Parse(((Label)dgi.FindControl("seleid")).Text.Trim());
					// One placeholder is added per checked row: three checked rows give "?,?,?"
					// with parameters plid0, plid1 and plid2, named from the current
					// Parameters.Count.
					if(sql!="")
						sql=sql + ",?";
					else
						sql="?";
					mycommand1.Parameters.Add(new OleDbParameter("plid"+mycommand1.Parameters.Count.ToString(),plid));
				}
				
			}
			// When no box is checked, sql stays empty, so no connection is opened and nothing is
			// written to the page.
			if(sql!="")
			{
				// With two checked ids this becomes "delete from pl where plid in (?,?)", and the
				// parameters fill the placeholders in the order they were added.
				string sql1="delete from pl where plid in ("+sql+")";
				conn.Open();
				mycommand1.CommandText=sql1;
				mycommand1.Connection=conn;
				mycommand1.ExecuteNonQuery();
				mycommand1.ExecuteNonQuery();
				// The grid is not rebound here; the page writes an alert script and then
				// history.go(-1), which sends the browser back to the previous page.
				Response.Write("<script>alert('评论删除成功');</script>");
				Response.Write("<script>history.go(-1);</script>");
				conn.Close();
			}

		}


	}
}
