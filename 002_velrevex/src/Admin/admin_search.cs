/*
 * User control with a keyword box, a search type list and a validator. When the input is valid,
 * Button1 redirects to admin_search.aspx with the keyword and the selected type in the query
 * string.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data.OleDb;
using System.Data.SqlClient;
namespace velrevex.Admin	
{
	/// <summary>
	/// admin_search 的摘要说明。
	/// </summary>
	public class admin_search : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox key_word;
		protected System.Web.UI.WebControls.DropDownList search_type;
		protected string sampleValue = "111";
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.CustomValidator Cv_id;
	 
		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Cv_id.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.Cv_id_ServerValidate);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
	 
			if(Page.IsValid)
			{	
			// The keyword is URL-encoded so that characters such as & or spaces survive the query
			// string, and search_type carries the selected item's value.
			Response.Redirect("admin_search.aspx?keyword="+Server.UrlEncode(key_word.Text.Trim())+"&search_type="+search_type.SelectedItem.Value);
			}
		 
		}

		private void Cv_id_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			string sval = key_word.Text.Trim();
			// Rejects any keyword containing % or a comma; an empty keyword passes, and
			// Page.IsValid in Button1_Click then allows the redirect.
			if(sval.IndexOf("%") >= 0 || sval.IndexOf(",") >= 0)
				args.IsValid = false;
			else
				args.IsValid = true;
		}

	}
}
