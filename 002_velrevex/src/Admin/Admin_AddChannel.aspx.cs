/*
 * Adds a channel record from this page's name, description, two drop-downs and four yes/no radio
 * lists, for signed-in administrators only. Button1_Click first looks the name up in Channel. On a
 * match, it shows the stored flags in the radio lists, alerts, and steps the browser back one
 * page. With no match, it inserts a new row. The lookup and the insert share one connection,
 * opened from the dbPath app setting and closed in finally, and any exception text is written into
 * the page.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data.OleDb;  
using System.Configuration ;

namespace velrevex.Admin
{
	/// <summary>
	/// Admin_AddChannel 的摘要说明。
	/// </summary>
	public class Admin_AddChannel : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox ChannelName;
		protected System.Web.UI.WebControls.TextBox ReadMe;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.DropDownList OpenType;
		protected System.Web.UI.WebControls.DropDownList ModuleType;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList3;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList4;
		protected System.Web.UI.WebControls.Button Button1;
		
	
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if( Session["AdminName"]==null )
				Response.Redirect("Admin_Login.aspx");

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
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
			this.RadioButtonList2.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList2_SelectedIndexChanged);
			this.RadioButtonList3.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList3_SelectedIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.RadioButtonList4.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList4_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string dbPath=Convert.ToString(ConfigurationSettings.AppSettings["dbPath"]); 
			string strConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
			//建立连接
			OleDbConnection conn=new OleDbConnection(strConn);
			try
			{
				conn.Open();
				string sql="select ChannelID,ispic,issoft,isphoto,ismovie from Channel where ChannelName=?";
				OleDbCommand cmd=new OleDbCommand(sql,conn);
				cmd.Parameters.AddWithValue("@ChannelName",ChannelName.Text);
				OleDbDataReader dr=cmd.ExecuteReader();
				// A name match counts as a duplicate. Each stored flag is shown by selecting item
				// 0 of its list for true and item 1 for false. A null flag fails the bool cast and
				// ends in the catch.
				if(dr.Read())
				{
					if((bool)dr["ispic"]==true)
						RadioButtonList1.Items[0].Selected=true;
					else
						RadioButtonList1.Items[1].Selected=true;

					if((bool)dr["issoft"]==true)
						RadioButtonList2.Items[0].Selected=true;
					else
						RadioButtonList2.Items[1].Selected=true;
					
					if((bool)dr["isphoto"]==true)
						RadioButtonList3.Items[0].Selected=true;
					else
						RadioButtonList3.Items[1].Selected=true;
					
					if((bool)dr["ismovie"]==true)
						RadioButtonList4.Items[0].Selected=true;
					else
						RadioButtonList4.Items[1].Selected=true;

					Response.Write("<script>alert('此频道已存在');</script>");
					Response.Write("<script>history.go(-1);</script>");
					
				}
				else
				{
					// The reader must be closed before cmd1 runs on the same connection, because
					// an open data reader blocks any other command on that connection.
					dr.Close();

					// Each flag is pasted into the SQL as its list's selected Value string. For
					// example, selected values 1, 0, 1, 1 give values (?,?,?,?,1,0,1,1). If a list
					// has nothing selected, SelectedItem is null and the exception text is written
					// instead.
					string sql1="insert into Channel(ChannelName,ReadMe,OpenType,ModuleType,ispic,issoft,isphoto,ismovie) values (?,?,?,?,"+RadioButtonList1.SelectedItem.Value+","+RadioButtonList2.SelectedItem.Value+","+RadioButtonList3.SelectedItem.Value+","+RadioButtonList4.SelectedItem.Value+")";
					OleDbCommand cmd1=new OleDbCommand(sql1,conn);
					// Only the first four ? placeholders take parameters, bound by position in
					// this order; the names are ignored.
					cmd1.Parameters.AddWithValue("@ChannelName",ChannelName.Text);
					cmd1.Parameters.AddWithValue("@ReadMe",ReadMe.Text);
					cmd1.Parameters.AddWithValue("@OpenType",OpenType.SelectedValue);
					cmd1.Parameters.AddWithValue("@ModuleType",ModuleType.SelectedValue);
					cmd1.ExecuteNonQuery();
					Response.Write("<script>alert('频道成功添加');</script>");
			
				}
								
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
			finally
			{
				conn.Close();
			}
		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i;
			if(RadioButtonList1.SelectedItem.Value=="1")
				i=1;
			else
				i=0;
		}

		private void RadioButtonList2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i;
			if(RadioButtonList2.SelectedItem.Value=="1")
				i=1;
			else
				i=0;
		}

		private void RadioButtonList3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i;
			if(RadioButtonList3.SelectedItem.Value=="1")
				i=1;
			else
				i=0;
		}

		private void RadioButtonList4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i;
			if(RadioButtonList4.SelectedItem.Value=="1")
				i=1;
			else
				i=0;
		}

		
	}
}
