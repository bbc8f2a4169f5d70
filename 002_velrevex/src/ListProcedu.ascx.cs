/*
 * Reads the 9 newest articles of channel 13 and builds an HTML list of links to NewsView.aspx,
 * with one icon and title per entry. Titles longer than 30 characters are cut. GetPList returns
 * the markup, or null when no article matches.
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

    public class ListProcedu : System.Web.UI.UserControl
    {
        /// <summary>
        /// Holds the current row's shortened title while the loop builds each link. After the call
        /// it keeps the last row's title.
        /// </summary>
        protected string sub;

        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.GetPList();
            }
        }

        public string GetPList()
        {
            string dbPath = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + base.Server.MapPath(dbPath);
            OleDbConnection conn = new OleDbConnection(strConn);
            conn.Open();
            string html = null;
            string sql = "select top 9 * from Article where ChannelID=13 order by ArticleID desc";
            OleDbCommand command = new OleDbCommand(sql, conn);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                this.sub = reader["Title"].ToString();
                if (this.sub.Length > 30)
                {
                    // A 45-character title keeps its first 30 characters, because Remove(30, 15)
                    // drops the rest, and then gets "..." appended.
                    this.sub = this.sub.Remove(30, this.sub.Length - 30) + "...";
                }
                html = html + "<img src='img/icon5.gif'></img> ";
                html = html + "<a href='NewsView.aspx?id=" + reader["ArticleID"].ToString() + "' target=_blank>" + this.sub + "</a><br>";
                // The link already ends in a break, so this second break leaves a blank line
                // between entries.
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
