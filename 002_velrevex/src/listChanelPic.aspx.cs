/*
 * Shows the articles of one channel that are marked ispic, picked by the id query value, in a
 * DataList of fifteen items per page, newest ArticleID first. Label2 is the current page, counted
 * from 1, and Label3 the number of pages. Each button handler adjusts Label2, except Button5 for
 * unusable text, and then calls databind. databind reloads the rows, takes out the page and
 * updates which paging buttons work. CutLen shortens a string to a display width.
 */
namespace velrevex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Data.OleDb;

	/// <summary>
	///		listChanelPic 的摘要说明。
	/// </summary>
	public class listChanelPic : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.DataList DataList1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if(!this.Page.IsPostBack)
			{
				// databind takes the page from Label2, so it gets 1 here. The label's view state
				// carries it through postbacks.
				Label2.Text="1";
				databind();
				TextBox1.Text="1";
			}
		}

		private void databind()
		{
			int id=Convert.ToInt32(Request.QueryString["id"]);
			int page=Convert.ToInt32(Label2.Text);
			string dbPath =System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string connStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection conn=new OleDbConnection(connStr);
			
			string sql="SELECT * FROM Article where ispic=true and ChannelID="+id+" order by ArticleID desc";
			OleDbDataAdapter myCommand=new OleDbDataAdapter(sql,conn);
			DataSet ds=new DataSet();
			// The adapter opens and closes the connection itself and loads every picture article
			// of the channel before paging in memory.
			myCommand.Fill(ds,"Article");
			PagedDataSource objPds=new PagedDataSource();
			objPds.DataSource=ds.Tables["Article"].DefaultView;
			objPds.AllowPaging=true;
			objPds.PageSize=15;   
			// PagedDataSource indexes pages from 0. With 20 rows there are 2 pages, and page 2
			// shows rows 16 to 20.
			objPds.CurrentPageIndex=page-1; 
			Button1.Enabled=true;
			Button2.Enabled=true;
			if(page==1)
				Button1.Enabled=false;
			// If everything fits on one page, neither the previous nor the next button is enabled.
			if(page==objPds.PageCount)
				Button2.Enabled=false;
			DataList1.DataSource=objPds;
			DataList1.DataBind();
			// The page count is saved after binding, so Button4 and Button5 act on the count from
			// this bind at their next click.
			Label3.Text=Convert.ToString(objPds.PageCount);
		}
		public string CutLen(string str,int Length)
		{
			int strlen=0;
			int sublen=0;

			// Characters above 127 weigh 2 and the rest weigh 1. "abcdef" with Length 4 breaks at
			// "e" with sublen 4, returning "ab..."; text within the limit is returned unchanged.
			foreach (char asc in str)
			{
				if (asc>127)
					strlen+=2;
				else
					strlen++;
				if (strlen>Length)
				{
					str=str.Substring(0,sublen-2)+"...";
					break;
				}
				sublen++;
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
			databind();
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Label2.Text=Convert.ToString(Convert.ToInt32(Label2.Text)+1);
			databind();
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Label2.Text="1";
			databind();
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			// Sets the current page to the count that databind saved in Label3.
			Label2.Text=Convert.ToString(Convert.ToInt32(Label3.Text));
			databind();
		}

		/// <summary>
		/// A "0" or an empty box means page 1. Another number is kept between 1 and the page count
		/// in Label3; other text keeps the current page.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			if(TextBox1.Text.ToString()=="0")
			{
				Label2.Text="1";
				databind();

			}
			else if(TextBox1.Text.ToString()=="")
			{
				Label2.Text="1";
				databind();
			}
			else
			{
				int page;
				// With 6 pages in Label3, an entry of 10 lands on page 6 and an entry of 0 is
				// handled by the first branch as page 1.
				if(int.TryParse(TextBox1.Text,out page))
					Label2.Text=Convert.ToString(Math.Max(1,Math.Min(page,Convert.ToInt32(Label3.Text))));
				databind();
			}
		}
	}
}
