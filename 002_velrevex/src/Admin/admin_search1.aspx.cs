/*
 * Searches the table returned by search.selectAllPerson for a logged-in administrator. The keyword
 * and search type come from the query string. The table is filtered with a DataView RowFilter on
 * Title or Content, sorted by ArticleID descending and bound to DataGrid1. Button1 and its
 * validator build a new search URL from the inputs on this page.
 */
using System;
using System.Data;
using System.Text;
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
	/// admin_search1 的摘要说明。
	/// </summary>
	public class admin_search1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox key_word;
		protected System.Web.UI.WebControls.DropDownList search_type;
	 
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.CustomValidator Cv_id;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
 
	 
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["AdminName"]== null)
			{
				Response.Redirect("Admin_Login.aspx");
				 
			}
		 
			// Prefixing "" turns a missing query value into an empty string, so the comparisons
			// below never see null.
			string strkeyword=""+Request.QueryString["keyword"];
			string strsearch_type=""+Request.QueryString["search_type"];
			string sql=null;
 
			// search_type 0 searches Title and 1 searches Content; any other value leaves sql
			// null, and a null RowFilter applies no filter, so every row is shown.
			if(strsearch_type.ToString()=="0")
				sql="Title like '%"+ EscapeLikeValue(strkeyword) +"%'";
			if(strsearch_type.ToString()=="1")
				sql ="Content like '%"+EscapeLikeValue(strkeyword)+"%'";
			// The table must have Title, Content and ArticleID columns, or the filter and sort
			// throw.
			DataView dv=new DataView(search.selectAllPerson());//返回一个数据仓库表
			dv.RowFilter =sql;
			dv.Sort="ArticleID Desc";
			DataGrid1.DataSource=dv;
			DataGrid1.DataBind();
		}

		/// <summary>
		/// Escapes a value for a quoted LIKE pattern in a DataView filter: quotes are doubled and
		/// [, ], * and % are wrapped in brackets, so "a'b%" becomes "a''b[%]" and matches those
		/// characters literally.
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			StringBuilder sb=new StringBuilder();
			foreach(char ch in value)
			{
				if(ch=='\'')
					sb.Append("''");
				else if(ch=='[' || ch==']' || ch=='*' || ch=='%')
					sb.Append("[").Append(ch).Append("]");
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}

		private void Cv_id_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			string sval = key_word.Text.Trim();
			// Besides % and commas, this check also rejects spaces, so a keyword of more than one
			// word fails validation.
			if(sval.IndexOf(" ") >= 0 || sval.IndexOf(",") >= 0 || sval.IndexOf("%") >= 0)
				args.IsValid = false;
			else
				args.IsValid = true;

		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
	 
			if(Page.IsValid)
			{
				// Server.UrlEncode keeps the keyword intact in the query string that Page_Load
				// parses on the next request.
				string linkurl="admin_search.aspx?keyword="+Server.UrlEncode(key_word.Text.ToString().Trim())+"&search_type="+search_type.SelectedItem.Value;
				Response.Redirect(linkurl); 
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Cv_id.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.Cv_id_ServerValidate);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
