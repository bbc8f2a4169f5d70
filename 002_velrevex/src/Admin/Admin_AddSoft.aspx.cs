/*
 * Admin page that adds one row to the soft table. It works like the photo page, but it offers
 * channels flagged issoft and checks for duplicates in soft. Access requires an AdminName in the
 * session. A first load binds the channels, a channel change binds that channel's classes, and the
 * two upload buttons store a picture and an archive under uploadpic. The add button finally checks
 * Soft_Name against existing rows and inserts the form values. Each step uses its own connection
 * to the Jet database named by the dbPath setting.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.IO;
namespace velrevex.Admin
{
	/// <summary>
	///		Admin_AddSoft 的摘要说明。
	/// </summary>
	public class Admin_AddSoft :  System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList ChannelID;
		protected System.Web.UI.WebControls.DropDownList ParentID;
		protected System.Web.UI.WebControls.TextBox Soft_Name;
		protected System.Web.UI.WebControls.TextBox Soft_WebSiteName;
		protected System.Web.UI.WebControls.TextBox Soft_huanjin;
		protected System.Web.UI.WebControls.TextBox Soft_Mail;
		protected System.Web.UI.WebControls.TextBox Soft_daxiao;
		protected System.Web.UI.WebControls.TextBox Soft_admin;
		protected System.Web.UI.WebControls.TextBox Soft_language;
		protected System.Web.UI.WebControls.TextBox Soft_jibie;
		protected System.Web.UI.WebControls.TextBox Soft_WWW;
		protected System.Web.UI.WebControls.TextBox Soft_WWWtest;
		protected System.Web.UI.WebControls.TextBox Soft_pass;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
		protected System.Web.UI.WebControls.Button Button2;
		/// <summary>
		/// Picture file name left by Button2_Click; sent as the Soft_uploadpic parameter.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Image Image1;
		/// <summary>
		/// Hit count text. A duplicate lookup overwrites it, and the not-hot branch converts it
		/// into the stored hits.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txthot;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		public int CID;
		public int PID;
		public int ClassID;
		/// <summary>
		/// Short date string of the moment of adding, in the server's culture; placed between
		/// quotes in the insert text.
		/// </summary>
		public string Addtime;
		/// <summary>
		/// Archive file name left by Button3_Click; sent as the Soft_uploadsoft parameter.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Textbox5;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.HtmlControls.HtmlInputFile File2;
		protected CuteEditor.Editor Editor1;
		/// <summary>
		/// Hits written by the insert. It is a per-request field starting at 0, so choosing hot
		/// stores 10.
		/// </summary>
		public int i;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Without an admin session the redirect ends the response before any event handler
			// runs.
			if(Session["AdminName"]==null)  Response.Redirect("Admin_Login.aspx");
			// Binding only on first load keeps the posted channel selection; binding again on
			// postback would rebuild the items after that selection was applied.
			if (!IsPostBack) ChannelDataBind(); 
		}

		private void ChannelDataBind()
		{
			//数据绑定
			string dbPath= ConfigurationSettings.AppSettings["dbPath"];
			string constr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath); 
			OleDbConnection myCn=new OleDbConnection(constr); 
			myCn.Open();
			// Only channels with issoft true and ispic false are offered.
			string strCm="select ChannelID,ChannelName from Channel where ispic=false and issoft=true";
			OleDbDataAdapter objCm=new OleDbDataAdapter(strCm,myCn); 
			DataTable objDs=new DataTable(); 
			objCm.Fill(objDs);
            ChannelID.DataSource=objDs;
            ChannelID.DataTextField="ChannelName";
            ChannelID.DataValueField="ChannelID";
            ChannelID.DataBind(); 
			objCm.Dispose();
			myCn.Close();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ChannelID.SelectedIndexChanged += new System.EventHandler(this.ChannelID_SelectedIndexChanged);
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
			this.RadioButtonList2.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList2_SelectedIndexChanged);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ChannelID_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//数据绑定
			int channelid=Convert.ToInt32(ChannelID.SelectedValue);
			string dbPath= ConfigurationSettings.AppSettings["dbPath"];
			string constr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection myCn=new OleDbConnection(constr);
			myCn.Open();
			// Classes come only from ParentID 2 within the selected channel; the integer
			// conversion above keeps the joined value numeric.
			string strCm="select * from Class where ParentID=2 and ChannelID="+channelid;
			OleDbDataAdapter objCm=new OleDbDataAdapter(strCm,myCn);
			DataTable objDs=new DataTable();
			objCm.Fill(objDs);
			ParentID.DataSource=objDs;
			ParentID.DataTextField="ClassName";
			ParentID.DataValueField="ClassID";
			ParentID.DataBind();
			myCn.Close();
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			//添加功能
                int face = Convert.ToInt32(Request.Form["face"]);
                Addtime = System.DateTime.Now.ToShortDateString();
                int channelid = Convert.ToInt32(ChannelID.SelectedValue);
                // No class can be chosen until a channel change has filled ParentID, so an empty
                // value stops the add with an alert.
                if(ParentID.SelectedValue=="")
                {
                    Response.Write("<script>alert('请先选择频道和栏目');</script>");
                    return;
                }
                int id = Convert.ToInt32(ParentID.SelectedValue);
                string dbPath = ConfigurationSettings.AppSettings["dbPath"];
                string constr = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
                OleDbConnection myCn = new OleDbConnection(constr);
                try
                {
                    myCn.Open();
                    string myorder = "select * from soft where Soft_Name=?";
                    OleDbCommand mycommand = new OleDbCommand(myorder, myCn);
                    mycommand.Parameters.AddWithValue("@Soft_Name", Soft_Name.Text);
                    // A matching Soft_Name counts as a duplicate. The first row read fills hits,
                    // file names and both radio lists, then the method returns without inserting.
                    OleDbDataReader dr = mycommand.ExecuteReader();
                    while (dr.Read())
                    {
                        txthot.Text = dr["Hits"].ToString();
                        TextBox1.Text = (string)dr["Soft_uploadpic"];
                        Textbox5.Text = (string)dr["Soft_uploadsoft"];
                        if ((bool)dr["iscmd"])
                            RadioButtonList1.Items[0].Selected = true;
                        else
                            RadioButtonList1.Items[1].Selected = true;
                        if ((bool)dr["ishot"])
                            RadioButtonList2.Items[0].Selected = true;
                        else
                            RadioButtonList2.Items[1].Selected = true;
                        Response.Write("<script>alert('此信息已添加过');</script>");
                        // history.go(-2) moves the browser back two entries once the alert is
                        // closed; the finally block still closes the connection after the return.
                        Response.Write("<script>history.go(-2);</script>");
                        return;
                    }
                    dr.Close();
                    // Value 1 stores 10 hits. Value 0 stores the number in txthot, so an empty or
                    // non-numeric box throws into the catch. With nothing selected, SelectedItem
                    // is null and also ends in the catch.
                    if (RadioButtonList2.SelectedItem.Value == "1")
                    {
                        i = i + 10;
                    }
                    else if (RadioButtonList2.SelectedItem.Value == "0")
                    {
                        i = Convert.ToInt32(txthot.Text);
                    }

                    // Sixteen ? marks are bound by position; face, the two radio values, Addtime
                    // and i are concatenated directly. Reordering either the column list or the
                    // AddWithValue calls below shifts every later value into the wrong column.
                    string cmdSql
                        = "insert into soft(ChannelID,ClassID,Soft_Name,Soft_WebSiteName,Soft_Mail,Soft_WWW,Soft_WWWtest,Soft_uploadpic,Soft_uploadsoft,Soft_daxiao,Soft_jianjie,Soft_huanjin,Soft_admin,Soft_language,Soft_pass,Soft_star,Soft_jibie,iscmd,ishot,UpdateTime,hits) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,"
                        + face
                        + ",?," + RadioButtonList1.SelectedItem.Value
                        + "," + RadioButtonList2.SelectedItem.Value + ",'"
                        + Addtime + "'," + i + ")";//保存到数据库的插入查询语句 
                    OleDbCommand mycmd = new OleDbCommand(cmdSql, myCn);
                    mycmd.Parameters.AddWithValue("@ChannelID", ChannelID.SelectedValue);
                    mycmd.Parameters.AddWithValue("@ClassID", ParentID.SelectedValue);
                    mycmd.Parameters.AddWithValue("@Soft_Name", Soft_Name.Text);
                    mycmd.Parameters.AddWithValue("@Soft_WebSiteName", Soft_WebSiteName.Text);
                    mycmd.Parameters.AddWithValue("@Soft_Mail", Soft_Mail.Text);
                    mycmd.Parameters.AddWithValue("@Soft_WWW", Soft_WWW.Text);
                    mycmd.Parameters.AddWithValue("@Soft_WWWtest", Soft_WWWtest.Text);
                    mycmd.Parameters.AddWithValue("@Soft_uploadpic", TextBox1.Text);
                    mycmd.Parameters.AddWithValue("@Soft_uploadsoft", Textbox5.Text);
                    mycmd.Parameters.AddWithValue("@Soft_daxiao", Soft_daxiao.Text);
                    // Description text taken from the rich text editor control.
                    mycmd.Parameters.AddWithValue("@Soft_jianjie", Editor1.Text);
                    mycmd.Parameters.AddWithValue("@Soft_huanjin", Soft_huanjin.Text);
                    mycmd.Parameters.AddWithValue("@Soft_admin", Soft_admin.Text);
                    mycmd.Parameters.AddWithValue("@Soft_language", Soft_language.Text);
                    mycmd.Parameters.AddWithValue("@Soft_pass", Soft_pass.Text);
                    mycmd.Parameters.AddWithValue("@Soft_jibie", Soft_jibie.Text);
                    mycmd.ExecuteNonQuery();
                    Response.Write("<script>alert('软件成功添加');</script>");
                }
                catch (System.Exception exc)
                {
                    // Errors from the lookup, the conversions or the insert are printed as full
                    // exception text in the response.
                    Response.Write(exc.ToString());
                }
                finally
                {
                    myCn.Close();

                }//读取控件值和插入语句
		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            int iscmd;
            if (RadioButtonList1.SelectedItem.Value == "1")
            {
                iscmd = 1;
            }
            else
            {
                iscmd = 0;
            }
		}

		private void RadioButtonList2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            int ishot;
            if (RadioButtonList2.SelectedItem.Value == "1")
            {
                ishot = 1;
            }
            else
            {
                ishot = 0;
            }
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
            string filepath = File1.PostedFile.FileName;
            //文件名
            string filename = Path.GetFileName(filepath.Substring(filepath.LastIndexOf("\\") + 1));
            // Lowercasing the text after the last dot lets shot.GIF pass as gif. Without a dot,
            // LastIndexOf gives -1, so the whole name is checked.
            string hou = filename.Substring(filename.LastIndexOf(".") + 1).ToLowerInvariant();
            if (hou == "jpg" || hou == "gif" || hou == "bmp")
            {
                // The path is relative to this page's folder, the same place the ImageUrl below
                // points to.
                this.File1.PostedFile.SaveAs(this.Server.MapPath("uploadpic") + "\\" + filename);
                Image1.ImageUrl = "uploadpic/" + filename;
                TextBox1.Text = filename;
            }
            else
            {
                Response.Write("<script language=javascript>alert('图片格式不正确');</script>");
            }
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
            string filepath = File2.PostedFile.FileName;
            //文件名
            string filename = Path.GetFileName(filepath.Substring(filepath.LastIndexOf("\\") + 1));
            string hou = filename.Substring(filename.LastIndexOf(".") + 1).ToLowerInvariant();
            // Archives are accepted only with these three endings and land beside the pictures in
            // uploadpic.
            if (hou == "rar" || hou == "zip" || hou == "gzip")
            {
                this.File2.PostedFile.SaveAs(this.Server.MapPath("uploadpic") + "\\" + filename);
                // Button1_Click reads this name back when it inserts the row.
                Textbox5.Text = filename;
            }
            else
            {
                Response.Write("<script language=javascript>alert('上传格式只能是rar,zip,gzip');</script>");
            }
		}
	}
}
