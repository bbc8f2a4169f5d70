/*
 * Lets a signed-in administrator edit one row of the photo table, chosen by the Soft_ID
 * query-string value. On the first, non-postback load, CDataBind copies that row into the text
 * boxes, the rich-text editor and two yes/no radio lists, and keeps the loaded hit count in
 * ViewState. The two upload buttons save an image or an archive into the uploadpic folder and put
 * its file name into TextBox1 or Textbox5. Those names reach the database only when Button1 is
 * clicked afterwards, which works out the hit count and writes the form fields back in one UPDATE.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.IO;

namespace velrevex.Admin
{
	public class Admin_EditPhoto : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Soft_Name;
		protected System.Web.UI.WebControls.TextBox Soft_WebSiteName;
		protected System.Web.UI.WebControls.TextBox Soft_WWW;
		protected System.Web.UI.WebControls.TextBox Soft_WWWtest;
		protected System.Web.UI.WebControls.TextBox Soft_pass;
		protected System.Web.UI.WebControls.TextBox Soft_huanjin;
		protected System.Web.UI.WebControls.TextBox Soft_Mail;
		protected System.Web.UI.WebControls.TextBox Soft_daxiao;
		protected System.Web.UI.WebControls.TextBox Soft_admin;
		protected System.Web.UI.WebControls.TextBox Soft_language;
		protected System.Web.UI.WebControls.TextBox Soft_jibie;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;

		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.TextBox Textbox5;
		protected System.Web.UI.WebControls.TextBox txthot;
		protected System.Web.UI.WebControls.Button Button1;
		protected HtmlInputFile File1;
        protected HtmlInputFile File2;
        /// <summary>
        /// Hit count that Button1_Click works out and concatenates into the UPDATE; a new page
        /// object serves each request, so it starts at 0 on every postback.
        /// </summary>
        public int i;	
		protected CuteEditor.Editor Editor1;
        public int CID;

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Response.Redirect with only a URL ends the response, so an unauthenticated request
            // never reaches the binding below.
            if (Session["AdminName"] == null)
            this.Response.Redirect("Admin_Login.aspx");//***判断用户是否正确登录

			// Binding only on the first load matters: on a postback the controls carry the
			// administrator's edits, and rebinding here would overwrite them with the stored
			// values before the click handlers run.
			if (!this.IsPostBack)		//***判断不是首次页面加载
				CDataBind();//****绑定指定ID的产品信息
		}

		//绑定指定ID的产品信息
		private void CDataBind()
		{
			// This runs before the try, so a missing Soft_ID (null Trim) or non-numeric value
			// throws out of the page instead of being written to the response.
			int SoftID = Convert.ToInt32(Request.QueryString["Soft_ID"].Trim());
            string dbPath = ConfigurationSettings.AppSettings["dbPath"];
            // dbPath is an application-relative path to the Access file; Server.MapPath turns it
            // into the physical path that the Jet provider needs.
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
            OleDbConnection conn = new OleDbConnection(strConn);
            
            try
            {
                conn.Open();
                // SoftID is already an int, so the concatenation yields a plain numeric literal in
                // the WHERE clause.
                string strSql = "select * from photo where Soft_ID=" + SoftID;
                OleDbCommand myComm = new OleDbCommand(strSql, conn);
                OleDbDataReader myDataReader = myComm.ExecuteReader();
                
                //如果返回记录，则进行显示
                if(myDataReader.Read())		
                {	
                    Soft_Name.Text = myDataReader["Soft_Name"].ToString();
                    Soft_WebSiteName.Text = myDataReader["Soft_WebSiteName"].ToString();
                    Soft_Mail.Text = myDataReader["Soft_Mail"].ToString();
                    Soft_WWW.Text = myDataReader["Soft_WWW"].ToString(); 
                    Soft_WWWtest.Text = myDataReader["Soft_WWWtest"].ToString(); 
                    Soft_daxiao.Text = myDataReader["Soft_daxiao"].ToString(); 
                    Editor1.Text = myDataReader["Soft_jianjie"].ToString();
                    Soft_huanjin.Text = myDataReader["Soft_huanjin"].ToString();
                    Soft_admin.Text = myDataReader["Soft_admin"].ToString();
                    Soft_language.Text = myDataReader["Soft_language"].ToString();
                    Soft_pass.Text = myDataReader["Soft_pass"].ToString(); 
                    Soft_jibie.Text = myDataReader["Soft_jibie"].ToString(); 
                    txthot.Text=myDataReader["hits"].ToString();
                    // Keeping the loaded count lets Button1_Click add 10 to the value as it was
                    // when the page opened, whatever is later typed into txthot.
                    ViewState["i"]=txthot.Text;//保存原点击数，修改时热门在此基础上加10
                    TextBox1.Text=myDataReader["Soft_uploadpic"].ToString();
                    Textbox5.Text=myDataReader["Soft_uploadsoft"].ToString();
                
                    // The Jet Yes/No columns come back as bool; true selects the first list item
                    // and false the second, matching the "1"/"0" values that Button1_Click later
                    // writes as iscmd and ishot.
                    if((bool)myDataReader["iscmd"]==true)
                        RadioButtonList1.Items[0].Selected=true;
                    else
                        RadioButtonList1.Items[1].Selected=true;

                    if((bool)myDataReader["ishot"]==true)
                        RadioButtonList2.Items[0].Selected=true;
                    else
                        RadioButtonList2.Items[1].Selected=true;

                    // The reader is closed only when a row was found; the finally block below
                    // closes the connection on every path.
                    myDataReader.Close();
                }
                else
                {
                    Response.Write("对不起，请先填加信息");
                }
            }
            catch(Exception eee)
            {
                // Any database or cast error is written into the page as plain text rather than
                // rethrown.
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
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
			this.RadioButtonList2.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList2_SelectedIndexChanged);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			//修改指定ID的产品信息
            int face = Convert.ToInt32(Request.Form["face"]);

			// Example: with 25 hits loaded, choosing hot ("1") stores 35 and ignores txthot;
			// choosing not hot ("0") stores whatever txthot holds, such as a typed 40. A
			// non-numeric txthot throws FormatException here, outside the try.
			if (RadioButtonList2.SelectedItem.Value=="1")
			{
                i = Convert.ToInt32(ViewState["i"]) + 10;
				
			}
			else if(RadioButtonList2.SelectedItem.Value=="0")
			{
				i=Convert.ToInt32(txthot.Text);

			}
            string dbPath = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
            OleDbConnection conn = new OleDbConnection(strConn);
            try
            {
                int SoftID = Convert.ToInt32(Request.QueryString["Soft_ID"].Trim());
                conn.Open();
                // OleDb binds ? placeholders by position, not by name, so the AddWithValue calls
                // below must keep this column order. Soft_star, iscmd, ishot, hits and Soft_ID are
                // spliced in as literals, which makes Soft_jibie the 14th and last parameter even
                // though it follows Soft_star here.
                string strSql = "Update photo set Soft_Name=?," +
                    "Soft_WebSiteName=?," +
                    "Soft_Mail=?," +
                    "Soft_WWW=?," +
                    "Soft_WWWtest=?," +
                    "Soft_uploadpic=?," +
                    "Soft_uploadsoft=?," +
                    "Soft_daxiao=?," +
                    "Soft_jianjie=?," +
                    "Soft_huanjin=?," +
                    "Soft_admin=?," +
                    "Soft_language=?," +
                    "Soft_pass=?," +
                    "Soft_star=" + face + "," +
                    "Soft_jibie=?," +
                    "iscmd=" + RadioButtonList1.SelectedItem.Value + "," +
                    "ishot=" + RadioButtonList2.SelectedItem.Value + "," +
                    "hits=" + i +
                    " where Soft_ID=" + SoftID;
                OleDbCommand myComm = new OleDbCommand(strSql, conn);
                myComm.Parameters.AddWithValue("Soft_Name", Soft_Name.Text);
                myComm.Parameters.AddWithValue("Soft_WebSiteName", Soft_WebSiteName.Text);
                myComm.Parameters.AddWithValue("Soft_Mail", Soft_Mail.Text);
                myComm.Parameters.AddWithValue("Soft_WWW", Soft_WWW.Text);
                myComm.Parameters.AddWithValue("Soft_WWWtest", Soft_WWWtest.Text);
                // TextBox1 and Textbox5 hold whatever the upload buttons placed there, or the
                // names loaded by CDataBind.
                myComm.Parameters.AddWithValue("Soft_uploadpic", TextBox1.Text);
                myComm.Parameters.AddWithValue("Soft_uploadsoft", Textbox5.Text);
                myComm.Parameters.AddWithValue("Soft_daxiao", Soft_daxiao.Text);
                myComm.Parameters.AddWithValue("Soft_jianjie", Editor1.Text);
                myComm.Parameters.AddWithValue("Soft_huanjin", Soft_huanjin.Text);
                myComm.Parameters.AddWithValue("Soft_admin", Soft_admin.Text);
                myComm.Parameters.AddWithValue("Soft_language", Soft_language.Text);
                myComm.Parameters.AddWithValue("Soft_pass", Soft_pass.Text);
                myComm.Parameters.AddWithValue("Soft_jibie", Soft_jibie.Text);
                myComm.ExecuteNonQuery();
                Response.Write("<script>alert('信息成功更新');</script>");
            }
            catch (Exception eee)
            {
                Response.Write(eee.ToString());
            }
            finally
            {
                conn.Close();
            }
		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int iscmd;
			if(RadioButtonList1.SelectedItem.Value=="1")
				iscmd=1;
			else
				iscmd=0;


		}

		private void RadioButtonList2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int ishot;
			if(RadioButtonList2.SelectedItem.Value=="1")
				ishot=1;
			else
				ishot=0;

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			//上传图片
			string filepath=File1.PostedFile.FileName;
			// Taking the text after the last backslash handles browsers that post the full client
			// path; for example, C:\pics\a.JPG gives a.JPG.
			string Namepic=Path.GetFileName(filepath.Substring(filepath.LastIndexOf("\\")+1));
			// The extension is the text after the last dot, lowercased, so a.JPG gives jpg; with
			// no dot, LastIndexOf returns -1 and the whole path is compared, which fails the test.
			string picpoint=filepath.Substring(filepath.LastIndexOf(".")+1).ToLowerInvariant();
			if(picpoint=="jpg"||picpoint=="gif"||picpoint=="bmp")
			{
				// The file keeps the client's name inside the uploadpic folder next to this page,
				// and that name becomes the Soft_uploadpic value on the next Button1 click.
				File1.PostedFile.SaveAs(Server.MapPath("uploadpic")+"\\"+Namepic);
				// The relative URL previews the saved image in this page.
				this.Image1.ImageUrl="uploadpic/"+Namepic;
				TextBox1.Text=Namepic;
			}
			else 
			{
				
				Response.Write("<script language=javascript>alert('图片格式不正确');</script>");
			}

		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			//上传文件
			string filepath=File2.PostedFile.FileName;
			string Namepic=Path.GetFileName(filepath.Substring(filepath.LastIndexOf("\\")+1));
			string picpoint=filepath.Substring(filepath.LastIndexOf(".")+1).ToLowerInvariant();
			// Archives share the uploadpic folder with the images; only the name goes into
			// Textbox5 for Button1_Click to store as Soft_uploadsoft.
			if(picpoint=="rar"||picpoint=="zip"||picpoint=="gzip")
			{
				File2.PostedFile.SaveAs(Server.MapPath("uploadpic")+"\\"+Namepic);
				Textbox5.Text=Namepic;
			}
			else 
			{
				Response.Write("<script language=javascript>alert('上传格式只能是rar,zip,gzip');</script>");
			}

		}
    }
}
