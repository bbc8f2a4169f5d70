/*
 * Lets a signed-in administrator view and change the site-wide settings held in the single Config
 * row with ID 1. On the first, non-postback load, SystemBaseDataBind copies eight columns into the
 * text boxes, and Submit_Click writes the same eight text boxes back with positional parameters.
 * After a successful update the page emits a script that shows an alert and then steps the browser
 * back one history entry.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace velrevex.Admin
{
	public class Admin_EditSystemBase : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox WebName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox WebUrl;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox WebLogo;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox WebEmail;
		protected System.Web.UI.WebControls.TextBox CAddress;
		protected System.Web.UI.WebControls.TextBox CTel;
		protected System.Web.UI.WebControls.TextBox CQQ;
		protected System.Web.UI.WebControls.TextBox Webcopyright;
		protected System.Web.UI.WebControls.Button Submit;
		/// <summary>
		/// Redirecting with only a URL ends the response, so an anonymous request never reaches the
		/// binding.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["AdminName"] == null) 
				Response.Redirect("Admin_Login.aspx");//***判断用户是否正确登录

			// Binding only on the first load keeps the administrator's edits in the text boxes
			// across the Submit postback.
			if (!this.IsPostBack)		//***判断不是首次页面加载
				SystemBaseDataBind();//***绑定SystemBase数据
		}
		private void SystemBaseDataBind()  //***绑定SystemBase数据
		{	
             string dbPath = ConfigurationSettings.AppSettings["dbPath"];
             string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
             OleDbConnection conn = new OleDbConnection(strConn);
			
			try
			{
				conn.Open();
				// Only the row with ID 1 is read; if it is missing, a message is written instead
				// and the boxes stay empty.
				string strSql = "select ID,WebName,WebUrl,WebLogo,WebEmail,CAddress,CTel,CQQ,Webcopyright from Config where ID=1";
				OleDbCommand myComm = new OleDbCommand(strSql,conn);
				OleDbDataReader myDataReader = myComm.ExecuteReader();

				//如果返回记录，则进行显示
				if(myDataReader.Read())		//当返回记录时 绑定WebName数据
				{	
					WebName.Text = myDataReader["WebName"].ToString();
					WebUrl.Text = myDataReader["WebUrl"].ToString();
					WebLogo.Text = myDataReader["WebLogo"].ToString();
					WebEmail.Text = myDataReader["WebEmail"].ToString();
					CAddress.Text= myDataReader["CAddress"].ToString();
					CTel.Text=	myDataReader["CTel"].ToString();
					CQQ.Text=	myDataReader["CQQ"].ToString();
					Webcopyright.Text= myDataReader["Webcopyright"].ToString();
					myDataReader.Close();
				}
				else
				{
					Response.Write("对不起，请先填加网站信息");
				}
			}
			catch(Exception eee)
			{
				// Exceptions are written to the page as text rather than rethrown.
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
			//修改
            string dbPath = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
            OleDbConnection conn = new OleDbConnection(strConn);
            
            try
            {
                conn.Open();
                // The ? placeholders are filled by position, so the eight AddWithValue calls must
                // stay in this exact column order; the names passed to them do not affect binding.
                string strSql = "update Config set WebName=?,"
                    + "WebUrl=?,"
                    + "WebLogo=?,"
                    + "WebEmail=?,"
                    + "CAddress=?,"
                    + "CTel=?,"
                    + "CQQ=?,"
                    + "Webcopyright=?"
                    + " where ID=1";
                OleDbCommand myComm = new OleDbCommand(strSql, conn);
                myComm.Parameters.AddWithValue("WebName", WebName.Text);
                myComm.Parameters.AddWithValue("WebUrl", WebUrl.Text);
                myComm.Parameters.AddWithValue("WebLogo", WebLogo.Text);
                myComm.Parameters.AddWithValue("WebEmail", WebEmail.Text);
                myComm.Parameters.AddWithValue("CAddress", CAddress.Text);
                myComm.Parameters.AddWithValue("CTel", CTel.Text);
                myComm.Parameters.AddWithValue("CQQ", CQQ.Text);
                myComm.Parameters.AddWithValue("Webcopyright", Webcopyright.Text);
                myComm.ExecuteNonQuery();

                Response.Write("<script>alert('网站信息修改成功');</script>");//***返回JS
                // Runs after the alert is dismissed and returns the browser to the previous page.
                Response.Write("<script>history.go(-1);</script>");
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
