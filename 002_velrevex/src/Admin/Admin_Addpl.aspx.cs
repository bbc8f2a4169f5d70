/*
 * Admin page that adds a comment row to the pl table. The row holds a title, rich text content,
 * the current date and the posted face value. Access requires an AdminName in the session.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
namespace velrevex.Admin
{
	/// <summary>
	///		Admin_Addpl 的摘要说明。
	/// </summary>
	public class Admin_Addpl :  System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox zuozhe;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected CuteEditor.Editor Editor1;
		protected System.Web.UI.WebControls.Button Submit;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["AdminName"]==null) Response.Redirect("Admin_Login.aspx");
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
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit_Click(object sender, System.EventArgs e)
		{
			// An absent face field converts to 0. Non-numeric text throws here, before the try
			// block.
			int face= Convert.ToInt32(Request.Form["face"]);
			//添加功能
			string dbPath= ConfigurationSettings.AppSettings["dbPath"];
			//添加功能
			string constr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			// 建立连接对象
			OleDbConnection myCn=new OleDbConnection(constr);
			try
			{
				myCn.Open();
					string pltime=System.DateTime.Now.ToShortDateString();
					// The textbox is overwritten with today's short date, which is then stored as
					// pltime, so whatever was typed into it is replaced.
					zuozhe.Text=pltime;
					// face is concatenated as plface; the three ? marks bind by position to the
					// name, content and time added below.
					string cmdSql="insert into pl (plname,plcontent,pltime,plface)values (?,?,?,"+face+")";//保存到数据库的插入查询语句 
					OleDbCommand mycmd=new OleDbCommand(cmdSql,myCn);
					mycmd.Parameters.AddWithValue("@plname",Title.Text);
					mycmd.Parameters.AddWithValue("@plcontent",Editor1.Text);
					mycmd.Parameters.AddWithValue("@pltime",zuozhe.Text);
					mycmd.ExecuteNonQuery();
					Response.Write("<script>alert('评论成功添加');</script>");
			
			}
		    catch(System.Exception Exc)
		{
			// Any failure is shown as full exception text instead of the success alert.
			Response.Write(Exc.ToString());
		}
		finally
		{
			myCn.Close();
				
		}
   }
}
}
