/*
 * Shows a channel's movie rows fifteen per page in a DataList, highest Movie_ID first, for the
 * channel in the id query parameter. Label2 holds the current 1-based page, Label3 the page count
 * from the last bind, and TextBox1 a page number to jump to. Each button handler changes Label2
 * and then calls databind, which requeries the table, pages it and sets which of Button1 and
 * Button2 are enabled.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;


namespace velrevex
{
	/// <summary>
	/// listChanelMovie 的摘要说明。
	/// </summary>
	public class listChanelMovie : System.Web.UI.Page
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
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// Set before databind because databind reads the page number from Label2.
				Label2.Text="1"; 
				databind();
				TextBox1.Text="1";			
			}
        
           
		}

		private void databind()
		{
			int id = Convert.ToInt32(Request.QueryString["id"]);
			int page=Convert.ToInt32(Label2.Text);

			string dbp = ConfigurationSettings.AppSettings["dbPath"];
            string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbp);
			OleDbConnection conn=new OleDbConnection(strConn);

			string sql="SELECT * FROM movie where ChannelID="+id+" order by Movie_ID desc";
			OleDbDataAdapter dadapter=new OleDbDataAdapter(sql,conn);
			DataSet ds=new DataSet();
			// Fill opens the closed connection and closes it again, and the whole result set is
			// loaded before paging picks its fifteen rows.
			dadapter.Fill(ds,"movie");
			
			PagedDataSource objPDS=new PagedDataSource();
			objPDS.DataSource=ds.Tables["movie"].DefaultView;
			objPDS.AllowPaging=true;  
			objPDS.PageSize=15;      
			objPDS.CurrentPageIndex=page-1;         
			Button1.Enabled=true; 
			Button2.Enabled=true;
			// With 40 rows PageCount is 3: page 1 disables Button1, page 3 disables Button2, and a
			// 10-row channel disables both.
			if(page==1)
				Button1.Enabled=false;
			if(page==objPDS.PageCount)
				Button2.Enabled=false;
			
			
			DataList1.DataSource=objPDS;              
			DataList1.DataBind();
			Label3.Text=Convert.ToString(objPDS.PageCount);
		
			
		}

		/// <summary>
		/// Counts width with chars above 127 as 2 and others as 1; at the char that pushes the
		/// count past Length it keeps the first j-2 chars and adds "...". For example, "abcdef"
		/// with 4 reaches 5 at 'e' with j=4, giving "ab...". A cut with j under 2 makes Substring
		/// throw.
		/// </summary>
		public string CutLen(string str, int Length)
		{ 
			int i=0,j=0;
			foreach(char c in str)
			{
				if(c>127)
				{
					i+=2;
				}
				else
				{
					i++;
				}
				if(i>Length)
				{
					str=str.Substring(0,j-2)+"...";
					break;
				}
				j++;
			}
			return str;
		}


		private void Button1_Click(object sender, System.EventArgs e)
		{
			Label2.Text = System.Convert.ToString(System.Convert.ToInt32(Label2.Text)-1);
			databind();
				
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Label2.Text = System.Convert.ToString(System.Convert.ToInt32(Label2.Text) +1 );
			databind();
			
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Label2.Text="1";
			databind();		
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			Label2.Text =System.Convert.ToString( System.Convert.ToInt32(Label3.Text) );
			databind();

		}
		
		private void Button5_Click(object sender, System.EventArgs e)
		{
			// An entry of "0" or an empty box goes to page 1; another number is kept between 1 and
			// the page count in Label3, and other text keeps the current page.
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
				// With Label3 at 3, "7" becomes Min(7,3)=3 and "-2" becomes Max(1,-2)=1.
				if(int.TryParse(TextBox1.Text,out page))
					Label2.Text=System.Convert.ToString(Math.Max(1,Math.Min(page,System.Convert.ToInt32(Label3.Text))));
				databind();
			
			}

		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN:该调用是 ASP.NET Web 窗体设计器所必需的。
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
	}
}
