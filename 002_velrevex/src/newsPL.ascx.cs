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
            int num = 0;
            string str = ConfigurationSettings.AppSettings["dbPath"];
            string str2 = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + base.Server.MapPath(str);
            OleDbConnection selectConnection = new OleDbConnection(str2);
            selectConnection.Open();
            string str3 = null;
            string str4 = "select top 12 * from pl order by plid desc";
            OleDbCommand command = new OleDbCommand(str4, selectConnection);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                num = (int) reader["plface"];
                this.sub = reader["plcontent"].ToString();
                if (this.sub.Length > 30)
                {
                    this.sub = this.sub.Remove(30, this.sub.Length - 30) + "...";
                }
                str3 = str3 + "<img src='img/face" + num + ".gif'></img>：";
                str3 = str3 + "<a href='#'>" + base.Server.HtmlEncode(this.sub) + "</a>（姓名：";
                str3 = str3 + base.Server.HtmlEncode(reader["plname"].ToString()) + "，评论时间：";
                str3 = str3 + base.Server.HtmlEncode(reader["pltime"].ToString()) + "）";
                str3 = str3 + "<br>";
            }
            reader.Close();
            selectConnection.Close();
            return str3;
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
