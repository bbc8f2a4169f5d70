/*
 * Voting page for the newest poll with iscmd set, taken from vote.Mdb. Page_Load reads its
 * pipe-separated options and counts. It adds a RadioButtonList or a CheckBoxList to PlaceHolder1
 * and shows the title and total votes. Button1_Click reads the same row again, adds one to each
 * chosen option's count, writes the counts back and goes to voteview.aspx. Button2_Click only
 * looks up the poll's id and goes to that page.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
namespace vote
{
	/// <summary>
	/// index 的摘要说明。
	/// </summary>
	public class index : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected System.Web.UI.WebControls.Label lbltitle;
		protected System.Web.UI.WebControls.Label label1;

		/// <summary>
		/// Runs on every request, postbacks included, so the list is rebuilt each time with the
		/// fixed IDs radio1 and check1. Button1_Click reads the posted choices by those names.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面			
			
			string constr = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";";
			string sqlstr = "select top 1 vote,votenum,votetype,votetitle from vote where iscmd=true order by voteid desc";
			OleDbConnection netconn=new OleDbConnection(constr);
			OleDbCommand netcomm=new OleDbCommand(sqlstr,netconn) ;
			OleDbDataReader mydr=null;

			netconn.Open();
			
			mydr=netcomm.ExecuteReader();
			// Read's result is not checked. If no row has iscmd true, the field reads below throw.
			mydr.Read();

			string selectitem="";
			// Appending to an empty string turns the field value, including DBNull, into text.
			selectitem=selectitem+mydr["vote"];

			string votetitle="";
			votetitle=votetitle+mydr["votetitle"];
			string votenum="";
			votenum=votenum+mydr["votenum"];
			string votetype="";
			votetype=votetype+mydr["votetype"];

			// vote and votenum are parallel lists, with option i's count at position i. Example:
			// "A|B|C" and "3|0|5" give three items and a total of 8. Every count must parse as an
			// integer, and votenum needs at least as many entries as vote, or the loop throws.
			string[] sArray=selectitem.Split('|');
			string[] sArray1=votenum.Split('|');
			RadioButtonList RadioButtonList1;
			CheckBoxList CheckBoxList1;
			int votecount=0;
			RadioButtonList1=new RadioButtonList();
			CheckBoxList1=new CheckBoxList();
			// votetype 0 builds a single-choice radio list; any other value builds a checkbox
			// list.
			if(Convert.ToInt32(votetype)==0)
			{
				for(int i=0;i<sArray.Length;i++)
				{
					RadioButtonList1.Items.Add(sArray[i]);
					votecount=votecount+Convert.ToInt32(sArray1[i]);
				}
				//系统控件命名
				RadioButtonList1.ID="radio1"; 
				PlaceHolder1.Controls.Add(RadioButtonList1);
			}
			else
			{
				for(int i=0;i<sArray.Length;i++)
				{
					CheckBoxList1.Items.Add(sArray[i]);
					


					votecount=votecount+Convert.ToInt32(sArray1[i]);
				}
				CheckBoxList1.ID="check1";
				PlaceHolder1.Controls.Add(CheckBoxList1);
			}
			mydr.Close();
			netconn.Close();
			//投票总数
			label1.Text=Convert.ToString(votecount);
			lbltitle.Text=votetitle;
		}
		private void Button2_Click(object sender, System.EventArgs e)
		{
			string constr = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";";
			string sqlstr = "select top 1 voteid,vote,votenum,votetype from vote where iscmd=true order by voteid desc";
			OleDbConnection netconn=new OleDbConnection(constr);
			OleDbCommand netcomm=new OleDbCommand(sqlstr,netconn) ;
			OleDbDataReader mydr=null;

			netconn.Open();

			mydr=netcomm.ExecuteReader();
			mydr.Read();
			int ct=Convert.ToInt32(mydr["voteid"]);
			mydr.Close();
			netcomm.Dispose();
			netconn.Close();
			// Nothing is written; the browser goes to the results for this poll id.
			Response.Redirect("voteview.aspx?voteid="+ct);

		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string constr = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";";
			string sqlstr = "select top 1 voteid,vote,votenum,votetype from vote where iscmd=true order by voteid desc";
			OleDbConnection netconn=new OleDbConnection(constr);
			OleDbCommand netcomm=new OleDbCommand(sqlstr,netconn) ;
			OleDbDataReader mydr=null;

			netconn.Open();

			mydr=netcomm.ExecuteReader();
			mydr.Read();
			int ct=Convert.ToInt32(mydr["voteid"]);

			string v_n="";
			v_n=v_n+mydr["votenum"];

			string v="";
			v=v+mydr["vote"];

			string[] s1=v.Split('|');  //参数名
			string[] s2=v_n.Split('|'); //参数名对应的数值
			// For checkbox polls, s3[j] becomes "1" when option j was ticked and "0" otherwise.
			string[] s3=new string[s2.Length];
			string vn="";
			int votetype=Convert.ToInt32(mydr["votetype"]) ;
			mydr.Close();
			netcomm.Dispose();
			netconn.Close();

			//将checkboxlist转换为数组
			if(votetype==1)
			{
				for(int j=0;j<s2.Length;j++)
				{
					// Example: ticking the second box posts check1$1, so s3[1] is "1".
					if(Request.Form["check1$"+ j + ""]!=null)  //ASP.NET 2.0+ posts a ticked item as check1$j with its text
						s3[j]="1";
					else
						s3[j]="0";
				}

			}
			

			
			for(int i=0;i<s1.Length;i++)
			{
				if(votetype==0)  //單選
				{
			
					// A radio list posts the selected item's text, so the choice is found by
					// comparing that text with each option.
					if(Request.Form["radio1"]==s1[i])
						s2[i]=Convert.ToString(Convert.ToInt32(s2[i])+1);  //票数増加
			
					// Each count, changed or not, is appended followed by "|" to rebuild the whole
					// count string.
					vn=""+""+vn+""+s2[i]+"|";
				}
				else
				{
					
					if(s3[i]!="0")
					{
						s2[i]=Convert.ToString(Convert.ToInt32(s2[i])+1);
					}
					vn=""+""+vn+""+s2[i]+"|";
				}
               
			}

			// Drops the trailing pipe. Example: counts 3, 1 and 5 build "3|1|5|" and become
			// "3|1|5".
			int a = vn.Length;
			vn = vn.Substring(0,a-1);

			string constr1 = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";";
			// Replaces the poll's entire count string with the rebuilt one.
			string sqlstr1 = "update vote set votenum='" + vn + "' where voteid="+ct+""  ;
			OleDbConnection netconn1=new OleDbConnection(constr1);
			OleDbCommand netcomm1=new OleDbCommand(sqlstr1,netconn1) ;
			netconn1.Open();
			netcomm1.ExecuteNonQuery();
			netcomm1.Dispose();
			netconn1.Close();
			Response.Redirect("voteview.aspx?voteid="+ct);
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
