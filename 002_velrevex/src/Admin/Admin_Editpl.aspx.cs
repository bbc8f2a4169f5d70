/*
 * Lets a signed-in administrator edit one row of the pl table, chosen by the ID query-string value
 * matched against plid. On the first, non-postback load, CDataBind puts plname into the Title box,
 * plcontent into the rich-text editor and pltime, as a short date, into the zuozhe box.
 * Submit_Click writes those three values back as positional parameters.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;//引用此命名空间


namespace velrevex.Admin
{
	public class Admin_Editpl : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox zuozhe;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

		protected System.Web.UI.WebControls.Button Submit;
		protected CuteEditor.Editor Editor1;

        public int CID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A bare-URL Redirect ends the response, so the binding below never runs without
			// AdminName in the session.
			if (Session["AdminName"] == null)
            this.Response.Redirect("Admin_Login.aspx");//***判断用户是否正确登录
			// Skipping the bind on postback keeps the edited title, text and date for Submit_Click
			// to read.
			if (!this.IsPostBack)		//***判断不是首次页面加载
				CDataBind();//****绑定指定ID的评论信息
		}

		//绑定指定ID的评论信息
		private void CDataBind()
		{
            // Outside the try, so a missing or non-numeric ID throws from the page rather than
            // being written out.
            int plid = Convert.ToInt32(Request.QueryString["ID"].Trim());
            string dbPath = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
            OleDbConnection conn = new OleDbConnection(strConn);
            
            try
            {
                conn.Open();
                string strSql = "select plname,plcontent,pltime from pl where plid=" + plid;
                OleDbCommand myComm = new OleDbCommand(strSql, conn);
                OleDbDataReader myDataReader = myComm.ExecuteReader();
                
                //如果返回记录，则进行显示
                if(myDataReader.Read())		
                {	
                    Title.Text = myDataReader["plname"].ToString();
                    Editor1.Text = myDataReader["plcontent"].ToString();
                    // Only the date is shown, so the time of day in pltime is not in the box and
                    // is not written back on submit.
                    zuozhe.Text = Convert.ToDateTime(myDataReader["pltime"]).ToShortDateString();

                    myDataReader.Close();
                }
                else
                {
                    Response.Write("对不起，请先填加评论");
                }
            }
            catch(Exception eee)
            {
                Response.Write(eee.ToString());
            }
            finally
            {
                conn.Close();
            }
		}

		#region Web Form 设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit_Click(object sender, System.EventArgs e)
		{
			//修改指定ID的评论信息
            string dbPath = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
            OleDbConnection conn = new OleDbConnection(strConn);
            try
            {
                // Parsing inside the try means a bad ID here is caught and written to the page.
                int plid = Convert.ToInt32(Request.QueryString["ID"].Trim());
                conn.Open();
                // Parameters bind by position, so the three AddWithValue calls must stay in
                // plname, plcontent, pltime order.
                string strSql = "Update pl set plname=?," +
                    "plcontent=?," +
                    "pltime=? where plid=" + plid;
                OleDbCommand myComm = new OleDbCommand(strSql, conn);
                myComm.Parameters.AddWithValue("plname", Title.Text);
                myComm.Parameters.AddWithValue("plcontent", Editor1.Text);
                // pltime receives the box text as a string parameter, so its format must be one
                // the database accepts as a date.
                myComm.Parameters.AddWithValue("pltime", zuozhe.Text);
                myComm.ExecuteNonQuery();
                Response.Write("<script>alert('评论成功更新');</script>");
            }
            catch(Exception eee)
            {
                Response.Write(eee.ToString());
            }
            finally
            {
                conn.Close();
            }

		}
    }
}
