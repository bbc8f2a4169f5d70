/*
 * Lists Article rows flagged ispic, newest ArticleID first, in a DataList paged 15 per page. The
 * current 1-based page number lives in Label2 and the page count in Label3, so both carry over
 * between postbacks in the labels themselves. Each navigation handler first rewrites Label2 and
 * then calls databind, which reloads the table, selects the page, sets the previous/next buttons
 * and refreshes Label3.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data.OleDb;

namespace velrevex
{
	public class SY_rpead : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label1;

		private void Page_Load(object sender, System.EventArgs e)
		{
				if (!this.IsPostBack) 
				{
					this.Label2.Text="1";
					this.databind();
					this.TextBox1.Text="1";
				}
		}

		private void databind()
		{
			// Label2 holds the page as 1-based text, while PagedDataSource wants a 0-based index,
			// hence position-1 below.
			int position=Convert.ToInt32(Label2.Text);
			
			string dbPath;
			dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string strConnect = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); //建立连接
			OleDbConnection conn = new OleDbConnection(strConnect);
			
			string Sqlstr="SELECT * FROM Article where ispic=true order by ArticleID desc";
			OleDbDataAdapter objDA = new System.Data.OleDb.OleDbDataAdapter(Sqlstr, conn); 
			DataSet ds = new DataSet();
			objDA.Fill(ds, "Article");

			// The whole result set is loaded and PagedDataSource only picks out the slice: with 31
			// rows and PageSize 15, PageCount is 3 and page 3 shows the single last row.
			System.Web.UI.WebControls.PagedDataSource pds = new System.Web.UI.WebControls.PagedDataSource();
			
			pds.DataSource = ds.Tables["Article"].DefaultView;
			pds.AllowPaging = true; //可以分页
			pds.PageSize = 15; //每页显示的记录数
			pds.CurrentPageIndex = position-1;

			// Both buttons are re-enabled first so a disabled state from an earlier page does not
			// stick; with a single page both end up disabled.
			this.Button1.Enabled=true;
			this.Button2.Enabled=true;
			if (position==1)
				this.Button1.Enabled=false;
			if (position==pds.PageCount)
				this.Button2.Enabled=false;

			DataList1.DataSource=pds; 
			DataList1.DataBind();
			Label3.Text=Convert.ToString(pds.PageCount);

		}

		/// <summary>
		/// Shortens str so that its width fits Length, counting chars above 127 as 2 and all others
		/// as 1. Once the running width passes Length, it keeps the first j-2 chars and appends
		/// "...". For "abcdef" with Length 4, the fifth char brings the width to 5 while j is 4, so
		/// the result is "ab...".
		/// </summary>
		public string CutLen(string str,int Length) 
		{ 
			int l=0; 
			int j=0; 
			char[] a=str.ToCharArray(); 
			for(int i=0;i<a.Length;i++) 
			{ 
				char b=a[i]; 
				if(b>127) 
					l+=2; 
				else 
					l++;
				if(l>Length) 
				{ 
					str=str.Substring(0,j-2)+"..."; 
					break; 
				} 
				j++; 
			} 
			return str; 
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
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Label2.Text=Convert.ToString(Convert.ToInt32(Label2.Text)-1);
			this.databind();
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Label2.Text=Convert.ToString(Convert.ToInt32(Label2.Text)+1);
			this.databind();
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Label2.Text="1";
			this.databind();
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			Label2.Text=Convert.ToString(Convert.ToInt32(Label3.Text));
			this.databind();
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			if (this.TextBox1.Text.ToString()=="0")
			{
				this.Label2.Text="1";				
				this.databind();
			}
			else
				if(this.TextBox1.Text.ToString()=="")
			{
				this.Label2.Text="1";				
				this.databind();
			}
			else
			{
				int page;
				if(int.TryParse(this.TextBox1.Text,out page))
					this.Label2.Text=Convert.ToString(Math.Max(1,Math.Min(page,Convert.ToInt32(this.Label3.Text))));
				this.databind();
			}
		}
	}
}
