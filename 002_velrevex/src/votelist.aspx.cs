/*
 * Lists the rows of the vote table in the Jet database file vote.Mdb, one page at a time, and lets
 * a signed-in admin delete a row. Page_Load sends visitors with no AdminName session value to the
 * login page. On the first request it counts the rows for the pager haha and binds the first page.
 * A delete or a page change from the grid or the pager ends in BindToDataGrid, which reloads the
 * current page's rows and rebuilds the pager's info text.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace velrevex
{
	/// <summary>
	/// votelist 的摘要说明。
	/// </summary>
	public class votelist : System.Web.UI.Page
	{
		protected Wuqi.Webdiyer.AspNetPager haha;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{		
			if (Session["AdminName"]==null)
				Response.Redirect("Admin/Admin_Login.aspx");
			if (!Page.IsPostBack)
			{
				// The row count is read only on the first request, and the pager needs it before
				// BindToDataGrid builds its page count text.
				OleDbConnection conn = new OleDbConnection("provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";");
				OleDbCommand getrec=new OleDbCommand("select count(*) from vote",conn);
				conn.Open();	
				haha.RecordCount=(int)getrec.ExecuteScalar();
				conn.Close();
				BindToDataGrid();
			}
		}
		private void BindToDataGrid()
		{
			OleDbConnection myconn=new OleDbConnection("provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";");
			//执行SQL.mdb数据库的SQL语法查询的数据库链接。
			OleDbDataAdapter mycomm=new OleDbDataAdapter();
			mycomm.SelectCommand=new OleDbCommand("select * from vote order by voteid desc",myconn);
			//SQL数据库的查询。
			DataSet myset=new DataSet();
			// The pager's index starts at 1, so with PageSize 10 and page 3 Fill skips 20 rows and
			// loads the 10 newest rows after them, since the query sorts by voteid descending.
			mycomm.Fill(myset,haha.PageSize*(haha.CurrentPageIndex-1),haha.PageSize,"vote");
			//产生一个数据集。
			DataGrid1.DataKeyField="voteid";
			DataGrid1.DataSource=myset.Tables["vote"];
			//指定DataGrid控件的数据源。
			DataGrid1.DataBind();//向数据库容器内捆定数据
			// The info text is built from scratch on every bind, and it holds HTML for the total
			// rows, total pages and current page.
			haha.CustomInfoText=" 共有留言<font color=\"blue\"><b>"+haha.RecordCount.ToString()+"</b></font>条";
            haha.CustomInfoText += " 共有<font color=\"blue\"><b>" + haha.PageCount.ToString() + "</b></font>页";
            haha.CustomInfoText += " 当前为第<font color=\"red\"><b>" + haha.CurrentPageIndex.ToString() + "</b></font>页";
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.haha.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.haha_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
																						
			//当鼠标移过所有的数据栏，数据栏的背景将会自动变成明亮的蓝色
				e.Item.Attributes.Add("onmouseover","c=this.style.backgroundColor;this.style.backgroundColor='#6699ff'");
				// This puts back the colour that the onmouseover script saved in c.
				e.Item.Attributes.Add("onmouseout","this.style.backgroundColor=c");		
				((LinkButton)e.Item.Cells[2].Controls[0]).Attributes.Add("onclick", "return confirm('确认删除吗?');");//绑定删除控制函数。
			}
			
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// DataKeys holds voteid because BindToDataGrid sets DataKeyField. int.Parse throws if
			// that value is not numeric.
			string id=DataGrid1.DataKeys[e.Item.ItemIndex].ToString();//获取预删除产品在CataLog容器中的ID标识。
			int voteid=int.Parse(id);//转换数据类型为整型。																			
            string mySqlConString = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";";
			string myDeleteStr="delete from vote where voteid="+voteid+"";				
			OleDbConnection myCon=new OleDbConnection(mySqlConString);
			myCon.Open();
			OleDbCommand mydelete=new OleDbCommand(myDeleteStr,myCon);
			mydelete.ExecuteNonQuery();//删除容器中的数据
			myCon.Close();
			BindToDataGrid();//从新捆定函数。
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindToDataGrid();
		}
		private void haha_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			// Only the pager's index sets which rows BindToDataGrid loads.
			haha.CurrentPageIndex=e.NewPageIndex;
			BindToDataGrid();
		}		
	}
}
