/*
 * Binds every picture article (ispic true), newest first, into DataList1 on the first request,
 * without paging. CutLen is public so a title can be shortened by an estimated width.
 */
namespace velrevex
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class listpic : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.DataList DataList1;

        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.bind();
            }
        }

        private void bind()
        {
            string dbPath = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + base.Server.MapPath(dbPath);
            OleDbConnection conn = new OleDbConnection(strConn);
            // Sorting ArticleID in descending order puts the newest articles first.
            string sql = "SELECT * FROM Article where ispic=true order by ArticleID desc";
            OleDbDataAdapter adapter = new OleDbDataAdapter(sql, conn);
            DataSet dataSet = new DataSet();
            // The connection is never opened here, so Fill opens and closes it around the query.
            adapter.Fill(dataSet, "Article");
            this.DataList1.DataSource = dataSet.Tables["Article"];
            this.DataList1.DataBind();
        }

        /// <summary>
        /// Measures width with characters above 127 counting 5 and all others counting 1. At the
        /// first character that pushes the width past Length, it keeps count-5 characters plus
        /// "...". With Length 12 and a 14-letter ASCII string, the 13th letter makes the width 13
        /// when count is 12, so the result is the first 7 letters plus "...". If fewer than 5
        /// characters were accepted before the cut, count-5 is negative and Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string CutLen(string str, int Length)
        {
            int width = 0;
            int count = 0;
            for (int index = 0; index < str.Length; index++)
            {
                char ch = str[index];
                if (ch > 127)
                {
                    width += 5;
                }
                else
                {
                    width++;
                }
                if (width > Length)
                {
                    str = str.Substring(0, count - 5) + "...";
                    break;
                }
                count++;
            }
            return str;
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
