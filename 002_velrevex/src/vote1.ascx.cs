/*
 * Provides the same poll widget as the vote page, packaged as a user control. It shows the newest
 * recommended poll from vote.Mdb with a radio list for votetype 0 or a checkbox list otherwise,
 * counts ballots back into the '|'-separated votenum column, and redirects to voteview.aspx.
 * Because the control is a naming container, posted keys carry its UniqueID prefix, which Button1
 * adds when reading Request.Form.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace velrevex
{
	public class vote1 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lbltitle;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label label1;

		/// <summary>
		/// This is the control's own Load handler and it runs on every request, rebuilding the list
		/// with its fixed ID so the posted keys match on postback.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			string myConnectionString="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";
			string mySql="select top 1 vote,votenum,votetype,votetitle from vote where iscmd=true order by voteid desc";

			OleDbConnection myConnection = new OleDbConnection(myConnectionString); 
			OleDbCommand myCommand = new OleDbCommand(mySql, myConnection);
			OleDbDataReader myDataReader = null;
 
			myConnection.Open();
			myDataReader = myCommand.ExecuteReader();
			myDataReader.Read();
			string voteall="";voteall+=myDataReader["vote"];
			string votetitle="";votetitle+=myDataReader["votetitle"];
			string votenum="";votenum+=myDataReader["votenum"];
			string votetype="";votetype+=myDataReader["votetype"];
			string[] vote=voteall.Split('|');
			string[] votecount=votenum.Split('|');
			RadioButtonList radio1=new RadioButtonList();
			CheckBoxList check1=new CheckBoxList();
			// Total of all stored counts: votenum "2|4" gives 6. votenum must have at least as
			// many entries as vote has options.
			int count=0;
			if(Convert.ToInt32(votetype)==0)
			{
				for(int i=0;i<vote.Length;i++)
				{
					radio1.Items.Add(vote[i]);
					count+=Convert.ToInt32(votecount[i]);
				}
				radio1.ID="radio1";
				PlaceHolder1.Controls.Add(radio1);
			}
			else
			{
				for(int i=0;i<vote.Length;i++)
				{
					check1.Items.Add(vote[i]);
					count+=Convert.ToInt32(votecount[i]);
				}
				check1.ID="check1";
				PlaceHolder1.Controls.Add(check1);
			}
			myDataReader.Close();
			myConnection.Close();
			label1.Text=Convert.ToString(count);
			lbltitle.Text=votetitle;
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

		/// <summary>
		/// Rereads the newest recommended poll only to get its voteid, closes the data objects, and
		/// then redirects to that poll's result page.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			string myConnectionString="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";
			string mySql="select top 1 voteid,vote,votenum,votetype from vote where iscmd=true order by voteid desc";

			OleDbConnection myConnection = new OleDbConnection(myConnectionString); 
			OleDbCommand myCommand = new OleDbCommand(mySql, myConnection);
			OleDbDataReader myDataReader = null;
			myConnection.Open();
			myDataReader = myCommand.ExecuteReader();
			myDataReader.Read();
			int id=Convert.ToInt32(myDataReader["voteid"]);
			myDataReader.Close();
			myCommand.Dispose();
			myConnection.Close();
			Response.Redirect("voteview.aspx?voteid="+id);
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string myConnectionString="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";
			string mySql="select top 1 voteid,vote,votenum,votetype from vote where iscmd=true order by voteid desc";

			OleDbConnection myConnection = new OleDbConnection(myConnectionString); 
			OleDbCommand myCommand = new OleDbCommand(mySql, myConnection);
			OleDbDataReader myDataReader = null;
 
			myConnection.Open();
			myDataReader = myCommand.ExecuteReader();
			myDataReader.Read();
			int myvoteid=Convert.ToInt32(myDataReader["voteid"]);
			string votenumall="";votenumall+=myDataReader["votenum"];
			string voteall="";voteall+=myDataReader["vote"];
			string[] vote=voteall.Split('|');
			string[] votenum=votenumall.Split('|');
			string[] votecheck=new string[votenum.Length];
			string votenummer="";
			int votetype=Convert.ToInt32(myDataReader["votetype"]);
			myDataReader.Close();
			myCommand.Dispose();
			myConnection.Close();
			// Inside this control each ticked checkbox posts as UniqueID$check1$n; for a control
			// whose UniqueID is vote11, the first item posts as vote11$check1$0. An absent key
			// means the item was not ticked.
			if(votetype==1)
			{
				for(int gg=0;gg<votenum.Length;gg++)
				{
					if(Request.Form[UniqueID+"$check1$"+gg+""]!=null)
						votecheck[gg]="1";
					else
						votecheck[gg]="0";
				}
			}
			for(int i=0;i<vote.Length;i++)
			{
				if(votetype==0)
				{
					// The radio list posts under UniqueID$radio1 with the chosen option's text as
					// its value. Every option matching that text gains one vote, so duplicate
					// texts each get a vote.
					if(Request.Form[UniqueID+"$radio1"]==vote[i])
						votenum[i]=Convert.ToString(Convert.ToInt32(votenum[i])+1);
					votenummer+=""+votenum[i]+"|";
				}
				else
				{
					if(votecheck[i]!="0")
						votenum[i]=Convert.ToString(Convert.ToInt32(votenum[i])+1);
					votenummer+=""+votenum[i]+"|";
				}
			}
			// Drops the trailing '|': "3|6|0|" becomes "3|6|0".
			int count=votenummer.Length;
			votenummer=votenummer.Substring(0,count-1);
			string myConnectionString2="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";
			// The recount is written back by the voteid read at the start of this handler, on a
			// second connection because the first one was closed.
			string mySql2="update vote set votenum='"+votenummer+"' where voteid="+myvoteid+"";
			OleDbConnection myConnection2 = new OleDbConnection(myConnectionString2);
			OleDbCommand myCommand2 = new OleDbCommand(mySql2, myConnection2);
			myConnection2.Open();
			myCommand2.ExecuteNonQuery();
			myCommand2.Dispose();
			myConnection2.Close();
			Response.Redirect("voteview.aspx?voteid="+myvoteid);
		}
	}
}
