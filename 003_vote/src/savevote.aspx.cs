/*
 * Form for creating a poll. Page_Load runs flag.aspx to apply the session check and stops if that
 * page redirected. Button1_Click splits the posted option text into lines and keeps non-blank ones
 * as pipe-joined names. It builds a matching string of zero counts and inserts both, with the
 * title and type, into the vote table. It then reveals Label1 and Button2, which leads back to
 * index.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using DX;
namespace vote
{
	/// <summary>
	/// savevote 的摘要说明。
	/// </summary>
	public class savevote : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.RadioButtonList votetype;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox vote;
		/// <summary>
		/// vote_1 and votenum start null on each request and are built up only by appending during
		/// Button1_Click.
		/// </summary>
		public string vote_1 ;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator IsnullTextbox;
		protected System.Web.UI.WebControls.TextBox txttitle;
		public string votenum ;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Server.Execute("flag.aspx");
			// Ends this response when flag.aspx issued a redirect, so the form is not sent to a
			// request without a session.
			if (Response.IsRequestBeingRedirected) Response.End();
		}
		
		private void Button1_Click(object sender, System.EventArgs e)
		{
			int maxItems=10;
			string votetype = Request.Form["votetype"];
			string votelist;
 
			string votetitle = Request.Form["txttitle"];
			
			votelist = Request.Form["vote"];
			votelist = votelist.Replace("'","");            //防止接受侵害 （去掉单引号）
			// Splits the text box content at Windows line breaks, one option per line.
			string[] sArray=Regex.Split(votelist,"\r\n");	//解析 回车符 所需投票项目
			int t=0;

			int i,j;
			for (i=0;i<sArray.Length;i++)
			{
				// Lines that are empty or a single space are skipped; other whitespace-only lines
				// are kept as options.
				if(sArray[i]!="" && sArray[i]!=" ")
				{
					vote_1=vote_1+""+sArray[i]+"|";
					t++;
				}
				if(i>(maxItems-1))
				break;
			}

			// Example: options A, B and C give vote_1 "A|B|C|" and votenum "0|0|0|". These are
			// trimmed below to "A|B|C" and "0|0|0".
			for (j=0;j<t;j++)
				votenum=votenum+"0"+"|";		//按照投票所需项目初始化投票结果为0
	
			// If every line was blank, vote_1 is still null and reading Length throws.
			int a=vote_1.Length;
			int b=votenum.Length;

			votenum=votenum.Substring(0,b-1);   //截取字符串,去掉最后"|"字符
			votelist=vote_1.Substring(0,a-1);
			
			
			
			string constr1 = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";";
			// votetype is converted to an integer before it is placed in the SQL, and a missing
			// value becomes 0. The three ? marks are bound by position to vote, votenum and
			// votetitle below.
			string sqlstr1 = "insert into vote(vote,votenum,votetype,votetitle) values(?,?," + Convert.ToInt32(votetype) + ",?)";
			OleDbConnection netconn1=new OleDbConnection(constr1);
			OleDbCommand netcomm1=new OleDbCommand(sqlstr1,netconn1) ;
			netcomm1.Parameters.Add(new OleDbParameter("@vote",votelist));
			netcomm1.Parameters.Add(new OleDbParameter("@votenum",votenum));
			netcomm1.Parameters.Add(new OleDbParameter("@votetitle",votetitle==null ? "" : votetitle));
			netconn1.Open();
			netcomm1.ExecuteNonQuery();
			netcomm1.Dispose();
			netconn1.Close();
 
			Label1.Visible=true;
			Button2.Visible=true;

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("index.aspx");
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
