/*
 * Lists the picture articles (ispic true) of one channel and class in a DataList, 15 per page.
 * Buttons move to the first, previous, next and last page, or to a page number typed in the box.
 * Label2 holds the current 1-based page number and Label3 holds the page count, and their text
 * carries over to postbacks. Each button handler changes Label2 and then calls databind. Databind
 * reloads every matching row and lets PagedDataSource pick the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace velrevex
{
	/// <summary>
	/// listClassPic 的摘要说明。
	/// </summary>
	public class listClassPic : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button5;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				// Label2 must hold the page number before databind runs, because databind reads
				// it.
				Label2.Text="1";
				databind();
				TextBox1.Text="1";
			}
		}
		private void databind()
		{
			int classid=System.Convert.ToInt32(Request.QueryString["classID"]);
			int channelid=System.Convert.ToInt32(Request.QueryString["id"]);
			// i is the 1-based page number. PagedDataSource uses a 0-based index, hence i-1 below.
			int i=System.Convert.ToInt32(Label2.Text);
			string dbPath=System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
            string strCon="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			OleDbConnection objConnection = new OleDbConnection(strCon);
			string sql="SELECT * FROM Article where ispic=true and ChannelID="+channelid+" and ClassID="+classid+" order by ArticleID desc";							
			OleDbDataAdapter objAdapter=new OleDbDataAdapter(sql,objConnection);
			DataSet objDataSet=new DataSet();
			// The connection is never opened here, so Fill opens and closes it around the query.
			objAdapter.Fill(objDataSet,"Article");
			PagedDataSource objPage=new PagedDataSource();
			objPage.DataSource=objDataSet.Tables["Article"].DefaultView;
			objPage.AllowPaging=true;
			objPage.PageSize=15;
			objPage.CurrentPageIndex=i-1;
			Button1.Enabled=true;
			Button2.Enabled=true;
			// The previous button is off on page 1 and the next button is off on the last page.
			// With 40 rows, PageCount is 3 (15, 15 and 10 rows), so page 3 disables the next
			// button.
			if(i==1)
				Button1.Enabled=false;
			if(i==objPage.PageCount)
				Button2.Enabled=false;
			DataList1.DataSource=objPage;
			DataList1.DataBind();
			// The page count is stored in Label3, where the last-page and go-to handlers read it.
			Label3.Text=System.Convert.ToString(objPage.PageCount);
		}
		
		/// <summary>
		/// 标题截取一定字数
		/// </summary>
		/// <param name="str"></param>
		/// <param name="Length"></param>
		/// <returns></returns>
		public string CutLen(string str,int Length)
		{
			// Measures width with characters above 127 counting 2 and all others counting 1. At
			// the first character that pushes the width past Length, it keeps j-2 characters plus
			// "...". With Length 6 and "abcdefgh", "g" makes the width 7 when j is 6, so the
			// result is "abcd...". A string that fits is returned unchanged. If j is below 2 at
			// the cut, Substring throws.
			int i=0,j=0;
			char[] ch;
			for(int y=0;y<str.Length;y++)
			{
				// Reads the single character at position y.
				ch=str.ToCharArray(y,1);
				if(ch[0]>127)
					i+=2;
				else
					i+=1;
				if(i>Length)
				{
					str=str.Substring(0,j-2)+"...";
					break;
				}
				else
					j+=1;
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
			// Moves back one page. The button is disabled on page 1, so the page number stays at
			// least 1.
			Label2.Text=System.Convert.ToString(System.Convert.ToInt32(Label2.Text)-1);
			databind();
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Moves forward one page. The button is disabled on the last page.
			Label2.Text=System.Convert.ToString(System.Convert.ToInt32(Label2.Text)+1);
			databind();
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			// Returns to page 1.
			Label2.Text="1";
			databind();
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			// Jumps to the last page, using the page count stored in Label3.
			Label2.Text=System.Convert.ToString(System.Convert.ToInt32(Label3.Text));
			databind();
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Both "0" and empty text go to page 1.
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
				// A parsed number is clamped to the range 1 to the page count, so 9 with 4 pages
				// gives 4 and -3 gives 1. Text that does not parse leaves Label2 as it was, and
				// the current page is bound again.
				int page;
				if(int.TryParse(TextBox1.Text,out page))
					Label2.Text=System.Convert.ToString(Math.Max(1,Math.Min(page,System.Convert.ToInt32(Label3.Text))));
				databind();
			}
		}
	}
}
