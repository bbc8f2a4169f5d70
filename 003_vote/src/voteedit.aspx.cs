/*
 * Edits one poll's title, options and recommended flag. On the first load it fills the form from
 * the vote row, showing options one per line. Button1 writes the form back and then rebuilds the
 * '|'-separated vote counts so there is exactly one count for each new option. Every load,
 * postbacks included, first runs flag.aspx.
 */
using System;
using System.Data.OleDb;
using System.Web.UI.WebControls;

namespace vote
{
    /// <summary>
    /// 编辑投票的标题、选项及是否推荐
    /// </summary>
    public class voteedit : System.Web.UI.Page
    {
        protected Label Label1;
        protected TextBox txttitle;
        protected TextBox txtvote;
        protected Button Button1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RadioButtonList RadioButtonList1;
        protected Label Label3;
        protected Label Label2;

        private void Page_Load(object sender, EventArgs e)
        {
            // Runs flag.aspx inside this request on every load, postbacks included, before any
            // binding; its redirect to the login page ends this request too.
            Server.Execute("flag.aspx");
            if (Response.IsRequestBeingRedirected) Response.End();
            if (!IsPostBack)
            {
                bindto();
            }
        }

        private void bindto()
        {
            // voteid must be in the query string on every request that reaches this method or
            // Button1_Click.
            int voteId = Convert.ToInt32(Request.QueryString["voteid"].Trim());
            string connString = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";";
            string sqlstr = "select vote,votetitle,iscmd from vote where voteid=" + voteId;
            OleDbConnection myConn = new OleDbConnection(connString);
            OleDbCommand myComm = new OleDbCommand(sqlstr, myConn);
            OleDbDataReader myReader = null;
            myConn.Open();
            myReader = myComm.ExecuteReader();
            string voteText = "";
            string title = "";
            // If several rows match, the last one wins. If none match, the boxes stay empty and no
            // radio item is selected.
            while (myReader.Read())
            {
                title = myReader["votetitle"].ToString();
                voteText = myReader["vote"].ToString();
                // iscmd is cast straight to bool, so a DBNull value throws. Item 0 stands for true
                // and item 1 for false.
                if ((bool)myReader["iscmd"])
                {
                    RadioButtonList1.Items[0].Selected = true;
                }
                else
                {
                    RadioButtonList1.Items[1].Selected = true;
                }
            }
            myReader.Close();
            myConn.Close();
            txttitle.Text = title;
            // 选项以 | 分隔保存，编辑时每行一个
            txtvote.Text = voteText.Replace("|", "\n");
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            Button1.Click += new EventHandler(Button1_Click);
            RadioButtonList1.SelectedIndexChanged += new EventHandler(RadioButtonList1_SelectedIndexChanged);
            Load += new EventHandler(Page_Load);
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            int voteId = Convert.ToInt32(Request.QueryString["voteid"].Trim());
            string connString;
            string sqlstr;
            // CRLF is collapsed first so no stray \r remains. For example, "A\r\nB\r\nC" is stored
            // as "A|B|C".
            string voteText = txtvote.Text.Trim().Replace("\r\n", "\n").Replace("\n", "|");
            connString = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";";
            OleDbConnection myConn;
            OleDbCommand myComm;
            // OleDb fills ? placeholders by position, so the two Add calls below must stay in
            // title-then-options order. iscmd is spliced in from the selected item's Value.
            sqlstr = "update vote set votetitle=?,vote=?,iscmd=" + RadioButtonList1.SelectedItem.Value + " where voteid=" + voteId;
            myConn = new OleDbConnection(connString);
            myConn.Open();
            myComm = new OleDbCommand(sqlstr, myConn);
            myComm.Parameters.Add(new OleDbParameter("?", txttitle.Text));
            myComm.Parameters.Add(new OleDbParameter("?", voteText));
            myComm.ExecuteNonQuery();
            // 每个选项一个票数：原有位置的保留，新加的为0
            myComm = new OleDbCommand("select votenum from vote where voteid=?", myConn);
            myComm.Parameters.Add(new OleDbParameter("?", voteId));
            // The counts are read after the options were updated, but votenum itself is unchanged.
            // An empty or null value splits to a single "".
            string[] oldNum = Convert.ToString(myComm.ExecuteScalar()).Split('|');
            string[] voteNum = new string[voteText.Split('|').Length];
            // Counts follow position, not option text. For example, old "3|5" with three new
            // options gives "3|5|0", and with one option gives "3". Reordering or deleting lines
            // therefore moves counts onto other options.
            for (int i = 0; i < voteNum.Length; i++)
            {
                voteNum[i] = i < oldNum.Length ? oldNum[i] : "0";
            }
            myComm = new OleDbCommand("update vote set votenum=? where voteid=?", myConn);
            myComm.Parameters.Add(new OleDbParameter("?", String.Join("|", voteNum)));
            myComm.Parameters.Add(new OleDbParameter("?", voteId));
            myComm.ExecuteNonQuery();
            myConn.Close();
            Response.Write("<script>alert('公告成功更新');</script>");
        }

        private void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int isCommended;
            if (RadioButtonList1.SelectedItem.Value == "1")
            {
                isCommended = 1;
            }
            else
            {
                isCommended = 0;
            }
        }
    }
}
