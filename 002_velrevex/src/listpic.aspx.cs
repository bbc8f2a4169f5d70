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
            string str = ConfigurationSettings.AppSettings["dbPath"];
            string str2 = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + base.Server.MapPath(str);
            OleDbConnection selectConnection = new OleDbConnection(str2);
            string selectCommandText = "SELECT * FROM Article where ispic=true order by ArticleID desc";
            OleDbDataAdapter adapter = new OleDbDataAdapter(selectCommandText, selectConnection);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "Article");
            this.DataList1.DataSource = dataSet.Tables["Article"];
            this.DataList1.DataBind();
        }

        public string CutLen(string str, int Length)
        {
            int num = 0;
            int num2 = 0;
            string str2 = str;
            for (int index = 0; index < str2.Length; index++)
            {
                char ch = str2[index];
                if (ch > '\x007f')
                {
                    num += 5;
                }
                else
                {
                    num++;
                }
                if (num > Length)
                {
                    str = str.Substring(0, num2 - 5) + "...";
                    break;
                }
                num2++;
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
