/*
 * Deletes one GonGao row, chosen by the ID query value, for a session whose flag marks it as
 * logged in. The database path comes from the dbPath app setting. After the delete, it shows an
 * alert and sends the browser back one page.
 */
using System;
using System.Configuration;
using System.Data.OleDb;

namespace vote.admin
{
    /// <summary>
    /// 删除公告
    /// </summary>
    public class Admin_DeleteGonGao : System.Web.UI.Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            if (Session["flag"] == null || Session["flag"].ToString() == "false")
            {
                // Response.Redirect with only a URL ends the request, so an unauthenticated caller
                // never reaches the delete.
                Response.Redirect("../login.aspx");
            }
            string idText = Request.QueryString["ID"];
            // A missing ID throws on Trim, and a non-numeric one throws here, before any
            // connection exists.
            int id = Convert.ToInt32(idText.Trim());
            string dbPath = ConfigurationSettings.AppSettings["dbPath"];
            string connString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
            OleDbConnection myConn = new OleDbConnection(connString);
            try
            {
                try
                {
                    myConn.Open();
                    // id is an int, so only digits go into the SQL text.
                    string sqlstr = "delete from GonGao where ID=" + id;
                    OleDbCommand myComm = new OleDbCommand(sqlstr, myConn);
                    myComm.ExecuteNonQuery();
                    Response.Write("<script>alert('删除成功');</script>");
                    Response.Write("<script>history.go(-1);</script>");
                }
                catch (Exception ex)
                {
                    // The full exception text goes to the page in place of the success alerts.
                    Response.Write(ex.ToString());
                }
            }
            finally
            {
                // This runs even when Open failed. Closing a connection that never opened is
                // harmless.
                myConn.Close();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            Load += new EventHandler(Page_Load);
        }

        public Admin_DeleteGonGao()
        {
        }
    }
}
