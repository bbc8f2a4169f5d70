/*
 * Admin page for replying to one guestbook entry, chosen by the id query value. Without an
 * AdminName session value it redirects to login. On the first request, CDataBind loads the name,
 * content, reply time and reply text into the controls. Button1 writes all four fields back to
 * that row with an UPDATE, and Button2 blanks the two reply boxes. Each database method opens its
 * own Jet connection from the lyb app setting and closes it in a finally block.
 */
namespace velrevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;

	/// <summary>
	///		guestbook_main 的摘要说明。
	/// </summary>
	public class guestbook_main : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label name;
		protected System.Web.UI.WebControls.Label content;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox replytime;
		protected System.Web.UI.WebControls.TextBox replycontent;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Button Button2;
		
		#region   检查有无登陆，提交留言回复
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Session["AdminName"]==null)
				Response.Redirect("Admin/Admin_Login.aspx");

			if (!IsPostBack)
				CDataBind();
		}
		#endregion
		#region    CDataBind
		private void CDataBind()
		{
			// Parsed before the try, so a missing or non-numeric id throws out of CDataBind before
			// any connection opens.
			int LyID =Convert.ToInt32(Request.QueryString["id"].Trim());
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["lyb"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString); 
			try
			{
				
				objConn.Open();
				string strSQL = "select * from lyb where id=" + LyID;
				OleDbCommand objCmd = new OleDbCommand(strSQL , objConn);
				// 创建指定的OleDbCommand对象的动态记录集
				OleDbDataReader MyReader = objCmd.ExecuteReader();
				// At most one row is read. When no row has that id, the controls stay empty and a
				// notice is written instead.
				if(MyReader.Read())
				{
					name.Text = MyReader["name"].ToString();
					content.Text =MyReader["content"].ToString();
					replytime.Text =MyReader["replytime"].ToString();
					// Reply text saved by Button1 already has <br> in place of CR LF, so this
					// Replace only changes text that still holds CR LF pairs.
					replycontent.Text =MyReader["replycontent"].ToString().Replace("\r\n", "<br>");	
					MyReader.Close();
				}
				else
					Response.Write("对不起，请先填加留言");
			}
			catch (Exception ex)
			{
				Response.Write(ex.ToString());
			}
			finally
			{
				objConn.Close();
			}
		}
		#endregion

		#region------------------------------Web 窗体设计器生成的代码----------------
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		#endregion
		#region    插入回复信息
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//首先在生成连接和取得记录集中创建一个新的OleDbDataReader类
			string strPath = System.Configuration.ConfigurationSettings.AppSettings["lyb"];
			string strConnString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(strPath);
			OleDbConnection objConn = new OleDbConnection(strConnString);
			try
			{
				// Parsed inside the try here, so a bad id is caught and its exception text is
				// written to the page.
				int LyID =Convert.ToInt32(Request.QueryString["id"].Trim());
				objConn.Open();
				// The four ? values bind by position to name, content, replycontent and replytime,
				// in the order they are added below. The id is appended as the parsed integer.
				string strSQL ="Update lyb set name=?,content=?,replycontent=?,replytime=? where id="+LyID ;
				OleDbCommand objCmd = new OleDbCommand(strSQL , objConn);
				// Label text is kept across the postback in view state, so name and content are
				// written back as CDataBind loaded them.
				objCmd.Parameters.Add(new OleDbParameter("name", name.Text));
				objCmd.Parameters.Add(new OleDbParameter("content", content.Text));
				// Line breaks become <br> before saving; this text is not HTML-encoded the way the
				// entry page's fields are.
				objCmd.Parameters.Add(new OleDbParameter("replycontent", replycontent.Text.ToString().Replace("\r\n", "<br>")));
				objCmd.Parameters.Add(new OleDbParameter("replytime", replytime.Text));
				// 创建指定的OleDbCommand对象的动态记录集
				objCmd.ExecuteNonQuery();
				// Shown whenever ExecuteNonQuery returns without throwing, including when no row
				// has the id.
				Response.Write("<script>alert('留言回复成功');</script>");
			}
			catch (Exception ex)
			{
				Response.Write(ex.ToString());
			}
			finally
			{
				objConn.Close();
			}
		}
		#endregion
		#region  根据数据库对表格内容进行重置
		/// <summary>
		/// Clears the two reply boxes on the server only; the stored row does not change until
		/// Button1 runs.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			replytime.Text=""; 
			replycontent.Text="";
		}
		#endregion
	}
}
