/*
 * Lets a session holding AdminName add a news article row to a Jet database through OLE DB. On
 * first load the channel list gets every channel whose issoft flag is false, and changing the
 * channel posts back and fills the class list. The upload button saves a jpg, gif or bmp picture
 * under uploadpic and puts its file name in TextBox1. The save button needs a chosen class and
 * stops if an article with the same title exists. Otherwise it inserts the form together with the
 * hits, the date and three flags, and each database step builds its own connection from the dbPath
 * setting.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace velrevex.Admin
{
	public class Admin_AddNews : System.Web.UI.Page
	{
		/// <summary>
		/// Besides being inserted, the title is the key of the duplicate check, so two articles
		/// cannot share a title through this page.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.TextBox LinkUrl;
		protected System.Web.UI.WebControls.TextBox Intro;
		protected System.Web.UI.WebControls.TextBox Author;
		protected System.Web.UI.WebControls.TextBox MY_Email;
		protected System.Web.UI.WebControls.TextBox CopyFrom;
		protected System.Web.UI.WebControls.TextBox MY_Site;
		protected System.Web.UI.WebControls.TextBox Inputer;
		protected System.Web.UI.WebControls.TextBox MY_QQ;
		/// <summary>
		/// Lists channels whose issoft flag is false; its value is the ChannelID column and decides
		/// which classes ParentID shows.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ChannelID;
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Empty until a channel change posts back. Its value is inserted as the article's ClassID.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ParentID;
		public int CID,PID,ClassID;
		protected System.Web.UI.WebControls.RequiredFieldValidator TRr;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		/// <summary>
		/// The three flag lists feed iscmd, ishot and ispic with their selected values, unquoted.
		/// When a duplicate is found, item 0 is selected for true and item 1 for false.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
		/// <summary>
		/// Hit count on the form; when the second flag list is "0", its text becomes the inserted
		/// Hits.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txthot;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		/// <summary>
		/// Set by Button1_Click to today's short date in the server's current culture, and quoted
		/// into the insert as UpdateTime.
		/// </summary>
		public string Addtime;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList3;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		/// <summary>
		/// File name of the picture, set by Button2_Click or by a duplicate found in Button1_Click,
		/// and inserted as uploadpic.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Image Image1;
		protected CuteEditor.Editor Editor1;
		/// <summary>
		/// Hits for the insert. A fresh page object per request means it is 0 whenever
		/// Button1_Click starts.
		/// </summary>
		public int i;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Session["AdminName"]==null)
				Response.Redirect("Admin_Login.aspx");
			// Redirect with only a URL ends the response, so a request without AdminName stops at
			// the check above. Channels are bound only on first load so that a postback keeps the
			// chosen channel.
			if (!IsPostBack)
				ChannelDataBind();
		}

		/// <summary>
		/// Uses its own connection and no try block, so a query failure reaches the page unhandled.
		/// </summary>
		private void ChannelDataBind()
		{
			string s;
			s=ConfigurationSettings.AppSettings["dbPath"];
			string connstr;
			// Maps the virtual dbPath setting to a file and opens it with the Jet 4.0 provider.
			// Each database step here repeats this string.
			connstr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(s);    
     
			OleDbConnection conn=new OleDbConnection(connstr); 
			conn.Open();

			string sql;
			sql = "select ChannelID,ChannelName from Channel where issoft=false";
     
			//执行查询
		
			OleDbDataAdapter da=new OleDbDataAdapter(sql,conn); 
			DataTable ds=new DataTable(); 
			da.Fill(ds) ;
			ChannelID.DataSource=ds;
			ChannelID.DataTextField="ChannelName";
			ChannelID.DataValueField="ChannelID";
			ChannelID.DataBind();
			da.Dispose();
			conn.Close();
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
			this.RadioButtonList3.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList3_SelectedIndexChanged);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Runs when a postback carries a changed channel and rebinds ParentID with that channel's
		/// classes.
		/// </summary>
		private void ChannelID_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int cid;
			cid=Convert.ToInt32(ChannelID.SelectedValue);
			string s;
			s=ConfigurationSettings.AppSettings["dbPath"];
			string connstr;
			connstr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(s);    
     
			OleDbConnection conn=new OleDbConnection(connstr); 
			conn.Open();
			
			string sql;
			// cid is already an int, so only a number enters the text. Only classes with ParentID
			// 2 are listed; if there are none, the empty list makes Button1_Click stop.
			sql="select * from Class where ParentID=2 and ChannelID="+cid;
     
			//执行查询
		
			OleDbDataAdapter da=new OleDbDataAdapter(sql,conn); 
			DataTable ds=new DataTable(); 
			da.Fill(ds) ;
			ParentID.DataSource=ds;
			ParentID.DataTextField="ClassName";
			ParentID.DataValueField="ClassID";
			ParentID.DataBind();
			conn.Close();
		}

		/// <summary>
		/// Saves the form as a new article: class check, duplicate check by title, hits rule, then
		/// the insert.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Addtime=System.DateTime.Now.ToShortDateString();
			int cid,pid;
			// This parse and pid's run outside the try block, so a value that is not a number
			// throws past the catch.
			cid=Convert.ToInt32(ChannelID.SelectedValue);
			// The class list is empty until a channel is chosen: say so and add nothing.
			if(ParentID.SelectedValue=="")
			{
				Response.Write("<script>alert('请先选择频道和栏目');</script>");
				return;
			}
			pid=Convert.ToInt32(ParentID.SelectedValue);
			string s;
			s=ConfigurationSettings.AppSettings["dbPath"];
			string connstr;
			connstr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(s);    
			OleDbConnection conn=new OleDbConnection(connstr);
			try
			{
				
				conn.Open();

				string sql;
				//判断是否该信息是否添加过
				sql="select ArticleID,iscmd,ishot,ispic,uploadpic,Hits from Article where Title=?";
				
				OleDbCommand mycmd=new OleDbCommand(sql,conn);
				mycmd.Parameters.Add(new OleDbParameter("@Title",Title.Text));
				
				OleDbDataReader myread;
				myread=mycmd.ExecuteReader();
				// A matching title copies the picture, hits and flags into the form, alerts and
				// returns, so the article is not inserted again.
				while (myread.Read())
				{
					// The casts here throw on a null column value, which lands in the catch below.
					TextBox1.Text=(string)myread["uploadpic"];
					txthot.Text=myread["Hits"].ToString();
					if ((bool)myread["iscmd"])
						RadioButtonList1.Items[0].Selected=true;
					else
						RadioButtonList1.Items[1].Selected=true;
					if ((bool)myread["ishot"])
						RadioButtonList2.Items[0].Selected=true;
					else
						RadioButtonList2.Items[1].Selected=true;
					if ((bool)myread["ispic"])
						RadioButtonList3.Items[0].Selected=true;
					else
						RadioButtonList3.Items[1].Selected=true;
					Response.Write("<script>alert('此信息已添加过');</script>");
					// This script sends the browser back two entries in its history.
					Response.Write("<script>history.go(-2);</script>");
					return;
				}
				// The reader is closed before the insert runs on the same connection.
				myread.Close();
				// Hits rule: a flag of "1" gives 0 + 10 = 10; a flag of "0" takes txthot, so "40"
				// gives 40, while an empty box throws FormatException into the catch; any other
				// value leaves 0.
				if (RadioButtonList2.SelectedItem.Value=="1")
					i+=10;
				else if(RadioButtonList2.SelectedItem.Value=="0")
					i=Convert.ToInt32(txthot.Text);
				string sql2;
				// There are eleven ? marks. Hits, the date and the three flags are put straight
				// into the text, so Content is the third parameter, right after LinkUrl, and
				// uploadpic, whose ? sits between ishot and ispic, is the last.
				sql2 = "insert into Article(ClassID,ChannelID,Title,LinkUrl,Hits,Content,Intro,Author,MY_Email,CopyFrom,MY_Site,Inputer,MY_QQ,UpdateTime,iscmd,ishot,uploadpic,ispic) values ('"+ParentID.SelectedValue+"','"+ChannelID.SelectedValue+"',?,?,"+i+",?,?,?,?,?,?,?,?,'"+Addtime+"',"+RadioButtonList1.SelectedItem.Value+","+RadioButtonList2.SelectedItem.Value+",?,"+RadioButtonList3.SelectedItem.Value+")";

				OleDbCommand mycmd2=new OleDbCommand(sql2,conn);
				// OLE DB binds by position: this order must match the ? marks in sql2, or values
				// land in the wrong columns.
				mycmd2.Parameters.Add(new OleDbParameter("@Title",Title.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@LinkUrl",LinkUrl.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@Content",Editor1.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@Intro",Intro.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@Author",Author.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@MY_Email",MY_Email.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@CopyFrom",CopyFrom.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@MY_Site",MY_Site.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@Inputer",Inputer.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@MY_QQ",MY_QQ.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@uploadpic",TextBox1.Text));
				mycmd2.ExecuteNonQuery();
				
                
				Response.Write("<script>alert('新闻成功添加');</script>");

			}

			catch(Exception ee)
			{
				// Any failure while opening, reading or inserting writes the full exception text
				// into the page and skips the success alert.
				Response.Write(ee.ToString());
			}
			finally
			{
				// Also runs after the return inside the read loop, so the connection is closed on
				// every path out of the try.
				conn.Close();
			}

		}

		private void SID_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int scmd;
			if(RadioButtonList1.SelectedItem.Value=="1")
				scmd=1;
			else
				scmd=0;
		}

		private void RadioButtonList2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int sh;
			if(RadioButtonList2.SelectedItem.Value=="1")
				sh=1;
			else
				sh=0;
		}

		private void RadioButtonList3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int sz;
			if(RadioButtonList3.SelectedItem.Value=="1")
				sz=1;
			else
				sz=0;
		}

		/// <summary>
		/// Saves the picture before the article itself, keeping the client's file name inside
		/// uploadpic; TextBox1 then carries that name to the insert.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			string s;			 //本地路径
			s=File1.PostedFile.FileName;
			string FN;			 //文件名
			// GetFileName drops any directory part that the browser sends with the name.
			FN=System.IO.Path.GetFileName(s);
			String FileEx;		 //文件扩展名
			// Without a dot, the whole path is compared and refused. Only jpg, gif and bmp pass,
			// in any case.
			FileEx=s.Substring(s.LastIndexOf(".")+1).ToLowerInvariant();
			if(FileEx=="jpg"||FileEx=="gif"||FileEx=="bmp")
			{
				// MapPath resolves the folder relative to this page's directory, and the preview
				// uses the same relative URL.
				File1.PostedFile.SaveAs(Server.MapPath("uploadpic")+"\\"+FN);
				Image1.ImageUrl="uploadpic/"+FN;
				TextBox1.Text=FN;
			}
			else
				Response.Write("<script language=javascript>alert('图片格式不正确');</script>");
		}


	}
}
