/*
 * Loads one Article row, chosen by the ArticleID query-string value, into an admin edit form and
 * saves the edited form back to that row. On the first request CDataBind fills the text boxes, the
 * editor and three flag lists, and keeps the original hit count in ViewState. Button1_Click uses
 * that stored count when the article is marked hot, and puts the flags and count into the update
 * as integers. Button2_Click uploads a picture into the uploadpic folder and puts its file name
 * into TextBox1. That name is stored in the uploadpic column only when the form is saved.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Configuration;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace velrevex.Admin
{
	public class Admin_EditNews : System.Web.UI.Page
	{
		#region 代码隐藏
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.RequiredFieldValidator TRr;
		protected System.Web.UI.WebControls.TextBox LinkUrl;
		protected System.Web.UI.WebControls.TextBox Intro;
		protected System.Web.UI.WebControls.TextBox Author;
		protected System.Web.UI.WebControls.TextBox MY_Email;
		protected System.Web.UI.WebControls.TextBox CopyFrom;
		protected System.Web.UI.WebControls.TextBox MY_Site;
		protected System.Web.UI.WebControls.TextBox Inputer;
		protected System.Web.UI.WebControls.TextBox MY_QQ;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
		protected System.Web.UI.WebControls.TextBox txthot;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList3;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		#endregion
		/// <summary>
		/// Hit count derived in Button1_Click; a new page instance serves each request, so it is 0
		/// unless one of the two branches sets it.
		/// </summary>
		public int i;
		protected CuteEditor.Editor Editor1;
		public int CID;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Without AdminName in session the visitor is redirected to the login page, and the
			// response ends there.
			if(Session["AdminName"]== null)
				Response.Redirect("Admin_Login.aspx");
			if(!Page.IsPostBack)	
				CDataBind();
		}
	#region 新加入函数
	private void CDataBind()//读取某一特定新闻信息
	{
		// ArticleID is parsed before the try, so it must be present and numeric for the form to
		// load.
		int i = Convert.ToInt32(Request.QueryString["ArticleID"].Trim());
		//读取数据库链接信息
		String BPath=ConfigurationSettings.AppSettings["dbPath"];
		String ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(BPath);
		OleDbConnection Conn=new OleDbConnection(ConnStr);
		try{
			Conn.Open();
			//自行添加查询语句
			String SqlStr="select * from Article where ArticleID="+i;
			OleDbCommand SqlCommand=new OleDbCommand(SqlStr,Conn);
			OleDbDataReader myReader=SqlCommand.ExecuteReader();
			//将myReader的信息填充进来相应的Web表单控件
			if(myReader.Read())
			{
				Title.Text=myReader["Title"].ToString();
				LinkUrl.Text=myReader["LinkUrl"].ToString();
				Intro.Text=myReader["Intro"].ToString();
				Editor1.Text=myReader["Content"].ToString();
				Author.Text=myReader["Author"].ToString();
				MY_Email.Text=myReader["MY_Email"].ToString();
				CopyFrom.Text=myReader["CopyFrom"].ToString();
				MY_Site.Text=myReader["MY_Site"].ToString();
				Inputer.Text=myReader["Inputer"].ToString();
				MY_QQ.Text=myReader["MY_QQ"].ToString();
                txthot.Text=myReader["Hits"].ToString();
				// ViewState keeps this loaded value across postbacks, so each hot save adds 10 to
				// the count read on first load, not to the last saved one.
				ViewState["i"]=txthot.Text;//保存原点击数，修改时热点在此基础上加10
				// Only a file name is stored; the image itself lives in the uploadpic folder that
				// Button2_Click writes to.
				TextBox1.Text=myReader["uploadpic"].ToString();
				// In all three lists the first item means true and the second false; Button1_Click
				// turns the selected item's Value into the integer it stores.
				if((bool)myReader["iscmd"])
					RadioButtonList1.Items[0].Selected=true;
				else
					RadioButtonList1.Items[1].Selected=true;

				if((bool)myReader["ishot"])
					RadioButtonList2.Items[0].Selected=true;
				else
					RadioButtonList2.Items[1].Selected=true;

				if((bool)myReader["ispic"])
					RadioButtonList3.Items[0].Selected=true;
				else
					RadioButtonList3.Items[1].Selected=true;
				myReader.Close();
			}
			else
				Response.Write("对不起，请先填加信息");
		}
		catch(System.Exception E)
		{
			Response.Write(E.ToString());
		}
		finally
		{
			Conn.Close();
		}
	}
		#endregion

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
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
			this.RadioButtonList2.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList2_SelectedIndexChanged);
			this.RadioButtonList3.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList3_SelectedIndexChanged);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// When the article is marked hot, the typed count is ignored. Example: with 40 hits
			// loaded, saving gives 50, and a second save without reloading still gives 50. When it
			// is not hot, txthot is used as typed.
			if(RadioButtonList2.SelectedItem.Value=="1")
				i=Convert.ToInt32(ViewState["i"])+10;
			else if(RadioButtonList2.SelectedItem.Value=="0")
				i=System.Convert.ToInt32(txthot.Text);

			String BPath=ConfigurationSettings.AppSettings["dbPath"];
			String ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(BPath);
			OleDbConnection Conn=new OleDbConnection(ConnStr);
			try{
				int ArticleID=Convert.ToInt32(Request.QueryString["ArticleID"].Trim());
				Conn.Open();
				int iscmd=Convert.ToInt32(RadioButtonList1.SelectedItem.Value);
				int ishot=Convert.ToInt32(RadioButtonList2.SelectedItem.Value);
				int ispic=Convert.ToInt32(RadioButtonList3.SelectedItem.Value);
				// The ? markers bind by position, so the parameters below must follow the order
				// Title, LinkUrl, Content, Intro, Author, MY_Email, CopyFrom, MY_Site, Inputer,
				// MY_QQ, uploadpic. Hits, iscmd, ishot, ispic and the id are integers placed
				// directly into the text.
				String SqlStr="Update  Article set Title=?,LinkUrl=?,Content=?,Intro=?,Author=?,Hits="+i+",MY_Email=?,CopyFrom=?,MY_Site=?,Inputer=?,MY_QQ=?,iscmd="+iscmd+",ishot="+ishot+",uploadpic=?,ispic="+ispic+" where ArticleID="+ArticleID;
				OleDbCommand SqlCommand=new OleDbCommand(SqlStr,Conn);
				SqlCommand.Parameters.Add(new OleDbParameter("@Title",Title.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@LinkUrl",LinkUrl.Text));
				// Typed as LongVarWChar, the OLE DB long Unicode text type, so the editor's HTML
				// is not bound with an inferred type.
				SqlCommand.Parameters.Add("@Content",OleDbType.LongVarWChar).Value=Editor1.Text;
				SqlCommand.Parameters.Add(new OleDbParameter("@Intro",Intro.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@Author",Author.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@MY_Email",MY_Email.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@CopyFrom",CopyFrom.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@MY_Site",MY_Site.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@Inputer",Inputer.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@MY_QQ",MY_QQ.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@uploadpic",TextBox1.Text));
				SqlCommand.ExecuteNonQuery();
				Response.Write("<script>alert('信息成功更新');</script>");
			}
			catch(System.Exception err)
			{
				Response.Write(err.ToString());
			}
			finally
			{
				Conn.Close();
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
			String FilePath = File1.PostedFile.FileName;
			// Keeps the text after the last backslash, so a full client path such as D:\img\x.GIF
			// becomes x.GIF.
			String Filename= System.IO.Path.GetFileName(FilePath.Substring(FilePath.LastIndexOf("\\")+1));//获得图处的文件名
			// Lowercasing lets x.GIF give gif and pass; a name without a dot yields the whole
			// path, which never matches the allowed extensions.
			String FileEx=FilePath.Substring(FilePath.LastIndexOf(".")+1).ToLowerInvariant();//获得文件的后缀名
			if(FileEx=="jpg"||FileEx=="gif"||FileEx=="bmp")
			{
		  // The file is saved under its own name in the uploadpic folder resolved relative to this
		  // page. The preview and TextBox1 then point at it until Button1_Click saves the form.
		  File1.PostedFile.SaveAs(Server.MapPath("uploadpic")+"\\"+Filename);
			Image1.ImageUrl="uploadpic/"+Filename;
			TextBox1.Text=Filename;
			}
			else
			{
				Response.Write("<script language=javascript>alert('图片格式不正确');</script>");
			}
		}

		private void RadioButtonList3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int ispic;
			if(RadioButtonList3.SelectedItem.Value=="1")
				ispic=1;
			else
				ispic=0;
		}
	}
}
