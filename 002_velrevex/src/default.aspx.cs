/*
 * Sets the home page title from the site settings and builds the current poll from vote.Mdb.
 * vote() takes the newest recommended poll and adds a radio or check box list to PlaceHolder1.
 * Button1_Click reads the posted field names of that list, adds one to each chosen count and
 * writes the counts back. Button2_Click only looks up the same poll's id and goes to its results
 * page.
 */
namespace velrevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// _default 的摘要说明。
	/// </summary>
	public class _default : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label label1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected System.Web.UI.WebControls.Label lbltitle;
		public string APageTitle;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				// Both calls run only on the first load. Postbacks go to the button handlers,
				// which read posted values straight from the form.
				suyuan();
				vote();
			}
		}
		private void vote()
		{
			string addr;
			string sql;
			// Expects at least one poll with iscmd true, because the reads below assume Read found
			// a row.
			sql="select top 1 vote,votenum,votetype,votetitle from vote where iscmd=true order by voteid desc";
			addr="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";
			System.Data.OleDb.OleDbConnection myConnection;
			System.Data.OleDb.OleDbCommand myCommand;
			myConnection=new System.Data.OleDb.OleDbConnection(addr);
			myCommand=new System.Data.OleDb.OleDbCommand(sql,myConnection);
			System.Data.OleDb.OleDbDataReader myDataReader=null;
			myConnection.Open();
			myDataReader=myCommand.ExecuteReader();
			myDataReader.Read();
			string sub="";
			sub=sub+myDataReader["vote"];
			string title="";
			title=title+myDataReader["votetitle"];
			string subnum="";
			subnum=subnum+myDataReader["votenum"];
			string votetype="";
			votetype=votetype+myDataReader["votetype"];
			// vote holds the option texts and votenum their counts. Both are split on '|', matched
			// by index, and must have the same number of parts. E.g. "Yes|No|Maybe" with "3|5|0"
			// gives three options and a total of 8.
			string[] num=sub.Split('|');
			string[] num1=subnum.Split('|');
			RadioButtonList rb=new RadioButtonList();
			CheckBoxList cb=new CheckBoxList();
			int allnum=0;
			// votetype 0 means a single-choice radio list; any other value means a multiple-choice
			// check box list.
			if(Convert.ToInt32(votetype)==0)
			{
				for(int i=0;i<num.Length;i++)
				{
					
					rb.Items.Add(num[i]);

					allnum=allnum+Convert.ToInt32(num1[i]);
				}
				// The fixed ID makes the posted field name radio1, which Button1_Click reads from
				// Request.Form.
				rb.ID="radio1";
				this.PlaceHolder1.Controls.Add(rb);
			}
			else
			{
				for(int i=0;i<num.Length;i++)
				{

					cb.Items.Add(num[i]);

					allnum=allnum+Convert.ToInt32(num1[i]);
				}
				// Button1_Click finds each box by this ID plus '$' and the item index.
				cb.ID="check1";
				this.PlaceHolder1.Controls.Add(cb);
			}
			myDataReader.Close();
			myConnection.Close();
			label1.Text=Convert.ToString(allnum);
			lbltitle.Text=title;
		}
		
		private void suyuan()
		{
			string dbPath = System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
			string connExp = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			System.Data.OleDb.OleDbConnection myConn1 = new System.Data.OleDb.OleDbConnection(connExp);
		
			try{
				myConn1.Open();
				//取标题
				string strCmd1 = "select ID,WebName from Config where ID=1";
				System.Data.OleDb.OleDbCommand myOleCmd1 = new System.Data.OleDb.OleDbCommand(strCmd1,myConn1);
				System.Data.OleDb.OleDbDataReader myOleDR1 = myOleCmd1.ExecuteReader();
				if(myOleDR1.Read())
				{								
					this.APageTitle = myOleDR1["WebName"].ToString();
					myOleDR1.Close(); 
				}
				else
					Response.Write("对不起，请先填加网站信息");				
			}
			catch(Exception ex){
				Response.Write(ex.ToString());
			}
			finally{
				myConn1.Close();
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button2_Click(object sender, System.EventArgs e)
		{
			string addr;
			string sql;
			// This is the same newest recommended poll as in vote(), so the results page matches
			// the poll on screen.
			sql="select top 1 voteid,vote,votenum,votetype from vote where iscmd=true order by voteid desc";
			addr="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";
			System.Data.OleDb.OleDbConnection myConnection;
			System.Data.OleDb.OleDbCommand myCommand;
			myConnection=new System.Data.OleDb.OleDbConnection(addr);
			myCommand=new System.Data.OleDb.OleDbCommand(sql,myConnection);
			System.Data.OleDb.OleDbDataReader myDataReader=null;
			myConnection.Open();
			myDataReader=myCommand.ExecuteReader();
			myDataReader.Read();
			int voteid=Convert.ToInt32(myDataReader["voteid"]);
			myDataReader.Close();
			myCommand.Dispose();
			myConnection.Close();
			Response.Redirect("voteview.aspx?voteid="+voteid+"");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string addr;
			string sql;
			sql="select top 1 voteid,vote,votenum,votetype from vote where iscmd=true order by voteid desc";
			addr="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";
			System.Data.OleDb.OleDbConnection myConnection;
			System.Data.OleDb.OleDbCommand myCommand;
			myConnection=new System.Data.OleDb.OleDbConnection(addr);
			myCommand=new System.Data.OleDb.OleDbCommand(sql,myConnection);
			System.Data.OleDb.OleDbDataReader myDataReader=null;
			myConnection.Open();
			myDataReader=myCommand.ExecuteReader();
			myDataReader.Read();
			int voteid=Convert.ToInt32(myDataReader["voteid"]);
			string subnum="";
			subnum=subnum+myDataReader["votenum"];
			string sub="";
			sub=sub+myDataReader["vote"];
			string[] num=sub.Split('|');
			string[] num1=subnum.Split('|');
			// num2 marks each check box "1" if its field was posted and "0" if not, by index.
			string[] num2=new string[num1.Length];
			string votenum="";
			int votetype=Convert.ToInt32(myDataReader["votetype"]);
			myDataReader.Close();
			myCommand.Dispose();
			myConnection.Close();
			if(votetype==1)
			{
				for(int d=0;d<num1.Length;d++)
				{
					if(this.Request.Form["check1$"+d+""]!=null)
						num2[d]="1";				
					else
						num2[d]="0";				
				}
			}
			for(int i=0;i<num.Length;i++)
			{
				#region 单选
				if(votetype==0)
				{
					// For single choice, the option whose text equals the posted radio1 value gets
					// one more vote; e.g. posting No turns "3|5|0" into "3|6|0".
					if(this.Request.Form["radio1"]==num[i])
						num1[i]=Convert.ToString(Convert.ToInt32(num1[i])+1);
					votenum=""+votenum+""+num1[i]+"|";
				}
				#endregion
				#region 多选
				else
				{
					// For multiple choice, each ticked box adds one to the count at the same
					// index.
					if(num2[i]!="0")
						num1[i]=Convert.ToString(Convert.ToInt32(num1[i])+1);
					votenum=""+votenum+""+num1[i]+"|";
				}
				#endregion
			}
			// The loop leaves a trailing '|', which is cut here so the stored form matches the old
			// one: "3|6|0|" becomes "3|6|0".
			int j=votenum.Length;
			votenum=votenum.Substring(0,j-1);
			string addr2;
			string sql2;
			// The new counts go in through the OleDb positional ? parameter. voteid is an integer
			// read from the database.
			sql2="update vote set votenum=? where voteid="+voteid+"";
			addr2="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";
			System.Data.OleDb.OleDbConnection myConnection2;
			System.Data.OleDb.OleDbCommand myCommand2;
			myConnection2=new System.Data.OleDb.OleDbConnection(addr2);			
			myCommand2=new System.Data.OleDb.OleDbCommand(sql2,myConnection2);
			myCommand2.Parameters.Add("votenum",votenum);
			myConnection2.Open();
			myCommand2.ExecuteNonQuery();
			myCommand2.Dispose();
			myConnection2.Close();
			Response.Redirect("voteview.aspx?voteid="+voteid+"");
		}
	}
}
