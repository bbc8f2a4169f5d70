/*
 * Shows a username from the query string to a signed-in administrator. Visitors with no AdminName
 * session value are sent to the login page first.
 */
namespace velrevex.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// admin_user 的摘要说明。
	/// </summary>
	public class admin_user : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["AdminName"]==null)
				Response.Redirect("Admin_Login.aspx");
			if(!this.IsPostBack)
			{
				// Requires a username query parameter. It is URL-decoded here and HTML-encoded
				// before display, so markup in the name shows as plain text.
				string username=Server.UrlDecode(Request.QueryString["username"].ToString());
				Label2.Text=""+Server.HtmlEncode(username)+"";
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
