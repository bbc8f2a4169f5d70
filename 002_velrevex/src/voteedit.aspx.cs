/*
 * Lets a logged-in admin edit one poll, named by the voteid query value. On the first request
 * bindto loads its title, its options one per line and its recommended flag, and Button1 writes
 * them back. After saving the options, Button1 reshapes votenum so it holds exactly one count per
 * option, keeping existing counts by position.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace velrevex
{
	public class voteedit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txttitle;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtvote;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.Label Label3;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// Redirect ends the response, so without an AdminName session value nothing below
			// runs.
			if(Session["AdminName"]==null)
				Response.Redirect("Admin/Admin_Login.aspx");
				 if (!IsPostBack) bindto();
		}

		private void bindto()
		{
			
			int voteid=Convert.ToInt32(Request.QueryString["voteid"].Trim());
			string connstr="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";
			string sql="select vote,votetitle,iscmd from vote where voteid="+voteid;
			
			OleDbConnection conn = new OleDbConnection(connstr);
			OleDbCommand cmd = new OleDbCommand(sql, conn);
			System.Data.OleDb.OleDbDataReader dr=null;

			conn.Open();
			dr = cmd.ExecuteReader();      
			string vote="";
			string votetitle="";
			while(dr.Read())
			{
					votetitle=dr["votetitle"].ToString();
					vote=dr["vote"].ToString();	
					
						// The first radio item stands for a recommended poll and the second for
						// one that is not recommended.
						if((bool)(dr["iscmd"]))
							RadioButtonList1.Items[0].Selected=true;
						else
							RadioButtonList1.Items[1].Selected=true;
			}
			dr.Close();
			conn.Close();
			txttitle.Text=votetitle;
			// Options are stored '|'-separated and shown here one per line; Button1 reverses this.
			txtvote.Text=vote.Replace("|","\n");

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
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
				int voteid=Convert.ToInt32(Request.QueryString["voteid"].Trim());
			string vote;
			// Line breaks are normalised to \n before becoming '|', so "A\r\nB\r\nC" gives
			// "A|B|C". A trailing line break adds an empty final option.
			vote=txtvote.Text.Replace("\r\n","\n").Replace("\n","|");
			string conn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";
			string sql="update vote set votetitle=?,vote=?,iscmd="+RadioButtonList1.SelectedItem.Value+" where voteid="+voteid;
			
			OleDbConnection myConnection = new OleDbConnection(conn);
			myConnection.Open();
			OleDbCommand myCommand = new OleDbCommand(sql, myConnection);
			// OleDb binds '?' placeholders by position, not by name, so the parameters must be
			// added in the order the placeholders appear.
			myCommand.Parameters.Add("@votetitle", OleDbType.VarWChar).Value = txttitle.Text;
			myCommand.Parameters.Add("@vote", OleDbType.LongVarWChar).Value = vote;
			myCommand.ExecuteNonQuery();
			// 每个选项一个票数：原有位置的保留，新加的为0
			myCommand = new OleDbCommand("select votenum from vote where voteid=?", myConnection);
			myCommand.Parameters.Add("@voteid", OleDbType.Integer).Value = voteid;
			string[] oldnum=Convert.ToString(myCommand.ExecuteScalar()).Split('|');
			// With old counts "3|5" and three options now, the result is "3|5|0"; cutting back to
			// one option gives "3".
			string[] votenum=new string[vote.Split('|').Length];
			for(int i=0;i<votenum.Length;i++)
				votenum[i]=i<oldnum.Length?oldnum[i]:"0";
			myCommand = new OleDbCommand("update vote set votenum=? where voteid=?", myConnection);
			myCommand.Parameters.Add("@votenum", OleDbType.VarWChar).Value = String.Join("|",votenum);
			myCommand.Parameters.Add("@voteid", OleDbType.Integer).Value = voteid;
			myCommand.ExecuteNonQuery();
			myConnection.Close();
			
			// The alert script is written into the response, and the page then renders as usual.
			Response.Write("<script>alert('公告成功更新');</script>");;
			
		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			int ischeck;
			if(RadioButtonList1.SelectedItem.Value=="1")
				ischeck=1;
			else
				ischeck=0;	
		}
	}

}
