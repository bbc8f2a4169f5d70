/*
 * Lists every poll in the vote table in DataGrid1, keyed by voteid, with paging and a per-row
 * delete guarded by a browser confirm. The grid is bound on the first load and rebound after each
 * page change or delete, so it always reflects the table's current contents.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;

namespace vote
{
    /// <summary>
    /// 投票列表，可分页和删除
    /// </summary>
    public partial class votelist : System.Web.UI.Page
    {
        protected DataGrid DataGrid1;

        private void Page_Load(object sender, EventArgs e)
        {
            if (Session["flag"] == null || Session["flag"].ToString() == "false")
            {
                // Redirect ends the request, so the grid is never bound for a session without the
                // login flag.
                Response.Redirect("login.aspx");
            }
            if (!Page.IsPostBack)
            {
                BindToDataGrid();
            }
        }

        private void BindToDataGrid()
        {
            OleDbConnection myConn = new OleDbConnection("provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";");
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            adapter.SelectCommand = new OleDbCommand("select * from vote", myConn);
            DataSet ds = new DataSet();
            adapter.Fill(ds, "vote");
            // The voteid key lets DeleteCommand map a clicked row to its poll.
            DataGrid1.DataKeyField = "voteid";
            DataGrid1.DataSource = ds.Tables["vote"];
            DataGrid1.DataBind();
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(DataGrid1_PageIndexChanged);
            DataGrid1.DeleteCommand += new DataGridCommandEventHandler(DataGrid1_DeleteCommand);
            DataGrid1.ItemDataBound += new DataGridItemEventHandler(DataGrid1_ItemDataBound);
            Load += new EventHandler(Page_Load);
        }

        private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // ItemIndex is relative to the current page's rows, matching DataKeys for the bound
            // page.
            string key = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            int voteId = int.Parse(key);
            string connString = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";";
            string sqlstr = "delete from vote where voteid=" + voteId + "";
            OleDbConnection myConn = new OleDbConnection(connString);
            myConn.Open();
            OleDbCommand myComm = new OleDbCommand(sqlstr, myConn);
            myComm.ExecuteNonQuery();
            myConn.Close();
            // The only row of the last page is gone: that page is gone too, so show the one before.
            if (DataGrid1.Items.Count == 1 && DataGrid1.CurrentPageIndex > 0)
            {
                DataGrid1.CurrentPageIndex--;
            }
            BindToDataGrid();
        }

        private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only data rows get the confirm. Header, footer and pager rows are skipped. Cells[2]
            // must hold the delete LinkButton as its first control.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                ((LinkButton)e.Item.Cells[2].Controls[0]).Attributes.Add("onclick", "return confirm('确认删除吗?');");
            }
        }

        private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Setting the page alone shows nothing new. The rebind loads the rows for that page.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            BindToDataGrid();
        }
    }
}
