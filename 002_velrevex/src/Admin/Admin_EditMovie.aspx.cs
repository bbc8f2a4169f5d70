/*
 * Loads one movie row, chosen by the Movie_ID query-string value, into an admin edit form and
 * saves the edited form back to that row. On the first request CDataBind fills the controls and
 * keeps the original hit count in ViewState. Button1_Click later uses that count to derive the
 * hits written when the movie is marked hot. Button2_Click uploads a cover picture and puts its
 * file name into Movie_loadpic, so the picture only reaches the database when Button1_Click saves
 * the form.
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
	public class Admin_EditMovie : System.Web.UI.Page
	{
		#region 代码隐藏
		protected System.Web.UI.WebControls.TextBox Movie_Name;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.TextBox Movie_zujiao;
		protected System.Web.UI.WebControls.TextBox Movie_daoyan;
		protected System.Web.UI.WebControls.TextBox Movie_one;
		protected System.Web.UI.WebControls.TextBox Movie_two;
		protected System.Web.UI.WebControls.TextBox Movie_download;
		protected System.Web.UI.WebControls.DropDownList DropDownList2;
		protected CuteEditor.Editor Editor1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox Movie_loadpic;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.TextBox txthot;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		#endregion
		/// <summary>
		/// Hit count derived in Button1_Click and written into the update; a new page instance
		/// serves each request, so it starts at 0 every time.
		/// </summary>
		public int i;
		public int CID;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["AdminName"]== null)
				Response.Redirect("Admin_Login.aspx");
			if(!Page.IsPostBack)	
				CDataBind();
		}
		private void CDataBind()//读取某一特定影片信息
		{
			// Movie_ID is parsed before the try, so a missing or non-numeric value is not handled
			// by the catch below.
			int i=Convert.ToInt32(Request.QueryString["Movie_ID"].Trim());
			//读取数据库链接信息
			String BPath=ConfigurationSettings.AppSettings["dbPath"];
			String ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+ Server.MapPath(BPath);
			OleDbConnection Conn = new OleDbConnection(ConnStr);
			try{
				Conn.Open();
				//自行添加查询语句
				String SqlStr="select * from movie where Movie_ID="+i;
				OleDbCommand SqlCommand=new OleDbCommand(SqlStr,Conn);
				OleDbDataReader myReader=SqlCommand.ExecuteReader();
				//将myReader的信息填充进来相应的Web表单控件
				if(myReader.Read())
				{
					Movie_Name.Text=myReader["Movie_Name"].ToString();
			// The address is selected here by item value, but Button1_Click stores the selected
			// item's text, so an address only round-trips when the item's value and text are
			// equal; the same holds for the language list.
			DropDownList1.SelectedValue=myReader["Movie_Address"].ToString();
					Movie_zujiao.Text=myReader["Movie_zujiao"].ToString();
					Movie_daoyan.Text=myReader["Movie_daoyan"].ToString();
					Movie_one.Text=myReader["Movie_one"].ToString();
					Movie_two.Text=myReader["Movie_two"].ToString();
					Movie_download.Text=myReader["Movie_download"].ToString();
					DropDownList2.SelectedValue=myReader["Movie_language"].ToString();
					Movie_loadpic.Text=myReader["Movie_loadpic"].ToString();
					Editor1.Text=myReader["Movie_Content"].ToString();
					txthot.Text=myReader["hits"].ToString();
					// ViewState keeps the count loaded on the first request across postbacks, so
					// every hot save adds 10 to that loaded value rather than to the last saved
					// value.
					ViewState["i"]=txthot.Text;//保存原点击数，修改时热门在此基础上加10
					// The first item stands for a true flag and the second for false;
					// Button1_Click turns the selected item's Value into the integer it stores.
					if((bool)myReader["iscmd"])
						RadioButtonList1.Items[0].Selected=true;
					else
						RadioButtonList1.Items[1].Selected=true;
					if((bool)myReader["ishot"])
						RadioButtonList2.Items[0].Selected=true;
					else
						RadioButtonList2.Items[1].Selected=true;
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// When the movie is marked hot, the text in txthot is ignored. Example: with 25 hits
			// loaded, saving gives 35, and saving again without reloading still gives 35. When it
			// is not hot, the typed count is used. Any other selected value leaves i at 0.
			if(RadioButtonList2.SelectedItem.Value=="1")
				i=Convert.ToInt32(ViewState["i"])+10;
			else if(RadioButtonList2.SelectedItem.Value=="0")
				i=System.Convert.ToInt32(txthot.Text);
			String BPath=ConfigurationSettings.AppSettings["dbPath"];
			String ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(BPath);
			OleDbConnection Conn=new OleDbConnection(ConnStr);
			try
			{
				int MovieID=Convert.ToInt32(Request.QueryString["Movie_ID"].Trim());
				Conn.Open();
				int iscmd=Convert.ToInt32(RadioButtonList1.SelectedItem.Value);
				int ishot=Convert.ToInt32(RadioButtonList2.SelectedItem.Value);
				// The flags, the hit count and the id are integers built into the text. The ten ?
				// markers are bound by position, in the order the parameters are added below.
				String SqlStr="Update movie set Movie_Name=?,Movie_Address=?,Movie_zujiao=?,Movie_daoyan=?,Movie_one=?,Movie_two=?,Movie_download=?,Movie_language=?,Movie_loadpic=?,Movie_Content=?,iscmd="+iscmd+",ishot="+ishot+",hits="+i+" where Movie_ID="+MovieID;
				OleDbCommand SqlCommand = new OleDbCommand(SqlStr,Conn);
				SqlCommand.Parameters.Add(new OleDbParameter("@Movie_Name",Movie_Name.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@Movie_Address",DropDownList1.SelectedItem.ToString()));
				SqlCommand.Parameters.Add(new OleDbParameter("@Movie_zujiao",Movie_zujiao.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@Movie_daoyan",Movie_daoyan.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@Movie_one",Movie_one.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@Movie_two",Movie_two.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@Movie_download",Movie_download.Text));
				SqlCommand.Parameters.Add(new OleDbParameter("@Movie_language",DropDownList2.SelectedItem.ToString()));
				SqlCommand.Parameters.Add(new OleDbParameter("@Movie_loadpic",Movie_loadpic.Text));
				// Content is typed explicitly as LongVarWChar, the OLE DB long Unicode text type,
				// instead of leaving the type to be inferred from the value.
				SqlCommand.Parameters.Add("@Movie_Content",OleDbType.LongVarWChar).Value=Editor1.Text;
				SqlCommand.ExecuteNonQuery();
				Response.Write("<script>alert('影片成功更新');</script>");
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
			// Takes the text after the last backslash, so a posted client path such as
			// C:\pics\a.JPG yields a.JPG.
			String Filename= System.IO.Path.GetFileName(FilePath.Substring(FilePath.LastIndexOf("\\")+1));//获得图处的文件名
			// Lowercasing lets a.JPG give jpg and pass the check; a name with no dot yields the
			// whole path as the extension, which never matches.
			String FileEx=FilePath.Substring(FilePath.LastIndexOf(".")+1).ToLowerInvariant();//获得文件的后缀名
			if(FileEx=="jpg"||FileEx=="gif"||FileEx=="bmp")
			{
		  // The file is saved under its own name in the loadmoviepic folder resolved relative to
		  // this page. The preview and Movie_loadpic then point at it until the form is saved.
		  File1.PostedFile.SaveAs(Server.MapPath("loadmoviepic")+"\\"+Filename);
			Image1.ImageUrl="loadmoviepic/"+Filename;
			Movie_loadpic.Text=Filename;
			}
			else
			{
				Response.Write("<script language=javascript>alert('图片格式不正确');</script>");
			}
		}
	}
}
