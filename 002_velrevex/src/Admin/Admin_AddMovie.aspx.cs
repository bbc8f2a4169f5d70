/*
 * Lets a logged-in admin add a movie row to a Jet database through OLE DB. On first load the
 * channel list gets the movie channels, and changing the channel posts back and fills the class
 * list for that channel. The upload button saves a jpg, gif or bmp picture under loadmoviepic and
 * keeps its file name in Movie_loadpic, which the save button later inserts. The save button needs
 * a chosen class and stops if a movie with the same name exists; otherwise it inserts one row
 * built from the form. Each database step builds its own connection from the dbPath setting.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace velrevex.Admin
{
	public class Admin_AddMovie : System.Web.UI.Page
	{
		/// <summary>
		/// Lists channels whose ispic and issoft flags are false and whose ismovie flag is true;
		/// its value is the ChannelID column and decides which classes ParentID shows.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ChannelID;
		/// <summary>
		/// Holds the classes of the chosen channel. It stays empty until a channel change posts
		/// back, and its value is stored as the movie's ClassID.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ParentID;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.TextBox Textbox5;
		/// <summary>
		/// Hit count shown on the form; when the second flag list is set to "0", its text becomes
		/// the inserted hits value.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txthot;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected CuteEditor.Editor Editor1;
		protected System.Web.UI.WebControls.TextBox Movie_Name;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.TextBox Movie_zujiao;
		protected System.Web.UI.WebControls.TextBox Movie_daoyan;
		protected System.Web.UI.WebControls.TextBox Movie_one;
		protected System.Web.UI.WebControls.TextBox Movie_two;
		protected System.Web.UI.WebControls.TextBox Movie_download;
		protected System.Web.UI.WebControls.DropDownList DropDownList2;
		/// <summary>
		/// File name of the picture, filled by Button2_Click or by a duplicate found in
		/// Button1_Click, and inserted as Movie_loadpic.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Movie_loadpic;
		protected System.Web.UI.HtmlControls.HtmlInputFile File2;
		public int CID,PID,ClassID;
		/// <summary>
		/// Set by Button1_Click to today's short date in the server's current culture, and quoted
		/// into the insert as UpdateTime.
		/// </summary>
		public string Addtime;
		/// <summary>
		/// Hits value for the insert. A new page object serves each request, so it is 0 whenever
		/// Button1_Click starts.
		/// </summary>
		public int i;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Session["AdminName"]==null)
				Response.Redirect("Admin_Login.aspx");
			// Redirect with only a URL ends the response, so a request without AdminName never
			// gets past the check above. Channels are bound only on first load, because rebinding
			// on a postback would reset the list and lose the chosen channel.
			if (!IsPostBack)
				ChannelDataBind();
		}

		/// <summary>
		/// Opens and closes its own connection with no try block, so an exception from the query
		/// reaches the page unhandled.
		/// </summary>
		private void ChannelDataBind()
		{
			string s;
			s=ConfigurationSettings.AppSettings["dbPath"];
			string connstr;
			// The dbPath setting is a virtual path; it is mapped to a file on disk and opened with
			// the Jet 4.0 OLE DB provider. Every database step in the class builds this same
			// string.
			connstr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(s);    
     
			OleDbConnection conn=new OleDbConnection(connstr); 
			conn.Open();

			string sql;
			sql = "select ChannelID,ChannelName from Channel where ispic=false and issoft=false and ismovie=true";
     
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Runs when a postback carries a changed channel: it reads the new channel ID and rebinds
		/// ParentID with that channel's classes.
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
			// cid is parsed to an int first, so only a number goes into the text. Only classes
			// whose ParentID column is 2 are listed; if none match, ParentID is left empty and
			// Button1_Click stops with its alert.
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

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Addtime=System.DateTime.Now.ToShortDateString();
			// This parse and the one below run outside the try block, so a value that is not a
			// number throws past the catch.
			CID=Convert.ToInt32(ChannelID.SelectedValue);
			// A class must be selected before saving: with an empty class list, say so and add nothing.
			if(ParentID.SelectedValue=="")
			{
				Response.Write("<script>alert('请先选择频道和栏目');</script>");
				return;
			}
			PID=Convert.ToInt32(ParentID.SelectedValue);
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
				sql="select * from movie where Movie_Name=?";
				
				OleDbCommand mycmd=new OleDbCommand(sql,conn);
				mycmd.Parameters.Add(new OleDbParameter("@Movie_Name",Movie_Name.Text));
				
				OleDbDataReader myread;
				myread=mycmd.ExecuteReader();
				// Any row with the same name copies its hits, picture and flags into the form, alerts
				// and returns, so the movie is not inserted again.
				while (myread.Read())
				{
					txthot.Text=myread["hits"].ToString();
					// These casts throw on a null column value, and the catch below then writes
					// the exception.
					Movie_loadpic.Text=(string)myread["Movie_loadpic"];
					if ((bool)myread["iscmd"])
						RadioButtonList1.Items[0].Selected=true;
					else
						RadioButtonList1.Items[1].Selected=true;
					if ((bool)myread["ishot"])
						RadioButtonList2.Items[0].Selected=true;
					else
						RadioButtonList2.Items[1].Selected=true;
					Response.Write("<script>alert('此影片已添加过');</script>");
					// This script sends the browser back two entries in its history.
					Response.Write("<script>history.go(-2);</script>");
					return;
				}
				// The reader is closed before the insert runs on the same connection.
				myread.Close();
				// Hits rule: a flag of "1" gives 0 + 10 = 10; a flag of "0" takes txthot, so "25"
				// gives 25, while an empty box throws FormatException into the catch; any other
				// value leaves 0.
				if (RadioButtonList2.SelectedItem.Value=="1")
					i+=10;
				else if(RadioButtonList2.SelectedItem.Value=="0")
					i=Convert.ToInt32(txthot.Text);
				string sql2;
				// Channel, class, both flag values, the date and hits are put straight into the
				// text, and the ten ? marks take the parameters below. The flags go in unquoted,
				// so their item values must be SQL literals such as 1 or 0.
				sql2 = "insert into movie(ChannelID,ClassID,Movie_Name,Movie_Address,Movie_zujiao,Movie_daoyan,Movie_one,Movie_two,Movie_download,Movie_language,Movie_loadpic,Movie_Content,iscmd,ishot,UpdateTime,hits) values ('"+ChannelID.SelectedValue+"','"+ParentID.SelectedValue+"',?,?,?,?,?,?,?,?,?,?,"+RadioButtonList1.SelectedItem.Value+","+RadioButtonList2.SelectedItem.Value+",'"+Addtime+"',"+i+")";

				OleDbCommand mycmd2=new OleDbCommand(sql2,conn);
				// Parameters are added in the order of the ? marks in sql2; swapping two lines
				// swaps the columns they fill.
				mycmd2.Parameters.Add(new OleDbParameter("@Movie_Name",Movie_Name.Text));
				// ListItem.ToString returns the item's Text, so the shown text is stored rather
				// than the value. The language list below works the same way.
				mycmd2.Parameters.Add(new OleDbParameter("@Movie_Address",DropDownList1.SelectedItem.ToString()));
				mycmd2.Parameters.Add(new OleDbParameter("@Movie_zujiao",Movie_zujiao.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@Movie_daoyan",Movie_daoyan.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@Movie_one",Movie_one.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@Movie_two",Movie_two.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@Movie_download",Movie_download.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@Movie_language",DropDownList2.SelectedItem.ToString()));
				mycmd2.Parameters.Add(new OleDbParameter("@Movie_loadpic",Movie_loadpic.Text));
				mycmd2.Parameters.Add(new OleDbParameter("@Movie_Content",Editor1.Text));
				mycmd2.ExecuteNonQuery();
				
                
				Response.Write("<script>alert('影片成功添加');</script>");

			}

			catch(Exception ee)
			{
				// Any failure while opening, reading or inserting writes the full exception text
				// into the page, and the success alert is skipped.
				Response.Write(ee.ToString());
			}
			finally
			{
				// Also runs after the return inside the read loop, so the connection is closed on
				// every path out of the try.
				conn.Close();
			}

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

		/// <summary>
		/// Saves the picture before the movie itself: the file keeps the client's file name inside
		/// loadmoviepic, and that name goes to Movie_loadpic for the insert.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			string s;			 //本地路径
			s=File1.PostedFile.FileName;
			string FN;			 //文件名
			// GetFileName drops any directory part that the browser sends with the name.
			FN=System.IO.Path.GetFileName(s);
			String FileEx;		 //文件扩展名
			// Without a dot, LastIndexOf gives -1 and the whole path is compared. The check
			// ignores case, so "JPG" passes too.
			FileEx=s.Substring(s.LastIndexOf(".")+1).ToLowerInvariant();
			if(FileEx=="jpg"||FileEx=="gif"||FileEx=="bmp")
			{
				// MapPath resolves the folder relative to this page's directory, and the preview
				// uses the same relative URL.
				File1.PostedFile.SaveAs(Server.MapPath("loadmoviepic")+"\\"+FN);
				Image1.ImageUrl="loadmoviepic/"+FN;
				Movie_loadpic.Text=FN;
			}
			else
				Response.Write("<script language=javascript>alert('图片格式不正确');</script>");
		}
	}
}
