namespace velrevex
{
    using System;
    using System.Configuration;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class ListPHP : System.Web.UI.UserControl
    {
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
            string[] Strings = new string[6];
            string str = ConfigurationSettings.AppSettings["dbPath"];
            string str2 = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + base.Server.MapPath(str);
            OleDbConnection selectConnection = new OleDbConnection(str2);
            selectConnection.Open();
            string str3 = null;
            string str4 = "select top 11 * from Article where ChannelID=30 order by ArticleID desc";
            OleDbCommand command = new OleDbCommand(str4, selectConnection);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                this.sub = reader["Title"].ToString();
                if (this.sub.Length > 30)
                {
                    this.sub = this.sub.Remove(30, this.sub.Length - 30) + "...";
                }
                str3 = str3 + "<img src='img/icon6.gif'></img> ";
                Strings[0] = str3;
                Strings[1] = "<a href='NewsView.aspx?id=";
                Strings[2] = reader["ArticleID"].ToString();
                Strings[3] = "' target=_blank>";
                Strings[4] = this.sub;
                Strings[5] = "</a>";
                str3 = Strings[0] + Strings[1] + Strings[2] + Strings[3] + Strings[4] + Strings[5];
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
