/*
 * Guestbook entry page that inserts validated form fields as one row into the lyb table of the Jet
 * database named by the lyb app setting, with the server's current time as its timestamp.
 * ImageButton1 submits and ImageButton2 clears the text boxes. The face number is read straight
 * from the posted form rather than from a declared control. Insert errors are written to the
 * response, and the connection is closed on both the success and failure paths.
 */
namespace velrevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;

	/// <summary>
	///		guestbook 的摘要说明。
	/// </summary>
	public class guestbook : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox www;
		protected System.Web.UI.WebControls.TextBox mail;
		protected System.Web.UI.WebControls.TextBox qq;
		protected System.Web.UI.WebControls.TextBox dianhua;
		protected System.Web.UI.WebControls.TextBox lianxidizhi;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox zuti;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;

		/// <summary>
		/// Set to DateTime.Now.ToString(), so its format follows the server's current culture, and
		/// it is passed to the insert as text.
		/// </summary>
		public string  Addtime;
		#region   添加代码
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		///	</summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#region   链接到数据库
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// IsValid reflects the page's required-field and regular-expression validators; when
			// any of them fails, nothing is written.
			if (IsValid)
			{
				Addtime = System.DateTime.Now.ToString();				
				// The posted face value must be present and numeric. A missing field makes
				// ToString throw, and non-numeric text makes ToInt32 throw. Both happen before the
				// try block, so no connection is opened.
				int face = Convert.ToInt32(Request.Form["face"].ToString());
				string strPath = System.Configuration.ConfigurationSettings.AppSettings["lyb"];
				string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
				OleDbConnection objConn = new OleDbConnection(strConnString);
				try
				{
					//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
					
					objConn.Open();
					// OleDb binds ? placeholders by position, not by name, so the ten
					// Parameters.Add calls below must stay in the same order as this column list.
					string strSQL = "insert into lyb(zuti,name,lianxidizhi,dianhua,qq,mail,www,face,content,Addtime) values (?,?,?,?,?,?,?,?,?,?)"; 
					OleDbCommand objCmd = new OleDbCommand(strSQL , objConn);
					objCmd.Parameters.Add(new OleDbParameter("zuti", Server.HtmlEncode(zuti.Text)));
					objCmd.Parameters.Add(new OleDbParameter("name", Server.HtmlEncode(name.Text)));
					objCmd.Parameters.Add(new OleDbParameter("lianxidizhi", Server.HtmlEncode(lianxidizhi.Text)));
					objCmd.Parameters.Add(new OleDbParameter("dianhua", Server.HtmlEncode(dianhua.Text)));
					objCmd.Parameters.Add(new OleDbParameter("qq", Server.HtmlEncode(qq.Text)));
					objCmd.Parameters.Add(new OleDbParameter("mail", Server.HtmlEncode(mail.Text)));
					objCmd.Parameters.Add(new OleDbParameter("www", Server.HtmlEncode(www.Text)));
					objCmd.Parameters.Add(new OleDbParameter("face", face));
					// Encoding runs before the line-break swap, so markup the user typed becomes
					// entities while the added <br> tags stay real tags. For example, "a<b" CR LF
					// "c" is stored as "a&lt;b<br>c".
					objCmd.Parameters.Add(new OleDbParameter("content", Server.HtmlEncode(content.Text.ToString()).Replace("\r\n", "<br>")));
					objCmd.Parameters.Add(new OleDbParameter("Addtime", Addtime));
					// 创建指定的OleDbCommand对象的动态记录集
					objCmd.ExecuteNonQuery();
					Response.Write("<script>alert('留言成功添加');</script>");
				}
				catch (Exception ex)
				{
					// On failure the full exception text is written to the page in place of the
					// success alert.
					Response.Write(ex.ToString());
				}
				finally
				{
					// Runs whether the insert succeeded or threw, so the connection is released on
					// both paths.
					objConn.Close();
				}
			}
		}
		#endregion

		#region     清空
		/// <summary>
		/// Clears the entry text boxes on the server side; dianhua is not among them and keeps its
		/// text.
		/// </summary>
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			zuti.Text=""; 
			name.Text="";
			lianxidizhi.Text="";
			qq.Text="";
			mail.Text="";
			www.Text="";
			content.Text=""; 
		}
	
		#endregion

		#region   showguestbook.aspx链接

		private void btushow_Click(object sender, System.EventArgs e)
		{
			// Response.Redirect with one argument ends the current response, so nothing after it
			// runs.
			Response.Redirect("showguestbook.aspx");
		}	
		#endregion

	}
}
