/*
 * Builds an HTML list of the 12 newest comments from the pl table, ordered by plid in descending
 * order. Each line shows a face icon chosen by plface, the comment text cut to 30 characters, the
 * commenter's name and the comment time. All text values are HTML-encoded. GetPL returns the
 * markup, or null when the table is empty.
 */
namespace velrevex
{
    using System;
    using System.Configuration;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class newsPL : System.Web.UI.UserControl
    {
        /// <summary>
        /// Holds the current row's shortened comment text while the loop builds each line.
        /// </summary>
        protected string sub;

        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.GetPL();
            }
        }

        public string GetPL()
        {
            int face = 0;
            string dbPath = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + base.Server.MapPath(dbPath);
            OleDbConnection conn = new OleDbConnection(strConn);
            conn.Open();
            string html = null;
            string sql = "select top 12 * from pl order by plid desc";
            OleDbCommand command = new OleDbCommand(sql, conn);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // The unboxing cast requires plface to be stored as a 32-bit integer, and any
                // other type or DBNull throws InvalidCastException. A value of 3 selects
                // img/face3.gif.
                face = (int) reader["plface"];
                this.sub = reader["plcontent"].ToString();
                if (this.sub.Length > 30)
                {
                    // Cutting happens before encoding, so the 30-character limit counts stored
                    // characters, not the entities produced later.
                    this.sub = this.sub.Remove(30, this.sub.Length - 30) + "...";
                }
                html = html + "<img src='img/face" + face + ".gif'></img>：";
                // The comment text is shown as a link whose target is "#".
                html = html + "<a href='#'>" + base.Server.HtmlEncode(this.sub) + "</a>（姓名：";
                html = html + base.Server.HtmlEncode(reader["plname"].ToString()) + "，评论时间：";
                html = html + base.Server.HtmlEncode(reader["pltime"].ToString()) + "）";
                html = html + "<br>";
            }
            reader.Close();
            conn.Close();
            return html;
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }
    }
}
