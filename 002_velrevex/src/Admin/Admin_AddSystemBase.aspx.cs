using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
namespace velrevex.Admin
{
	/// <summary>
	///		Admin_AddSystemBase 的摘要说明。
	/// </summary>
	public class Admin_AddSystemBase :  System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox WebName;
		protected System.Web.UI.WebControls.TextBox WebUrl;
		protected System.Web.UI.WebControls.TextBox WebLogo;
		protected System.Web.UI.WebControls.TextBox WebEmail;
		protected System.Web.UI.WebControls.TextBox CAddress;
		protected System.Web.UI.WebControls.TextBox CTel;
		protected System.Web.UI.WebControls.TextBox CQQ;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox Webcopyright;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The redirect ends the response, so Submit_Click never runs without an admin session.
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
			//添加功能
			string dbPath= ConfigurationSettings.AppSettings["dbPath"];
			//添加功能
			string constr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+Server.MapPath(dbPath);
			// 建立连接对象
			OleDbConnection myCn=new OleDbConnection(constr);
			try
			{
				myCn.Open();
					// WebName acts as the key, so this page adds at most one row per name.
					string myorder ="select ID from Config where WebName=?" ; 
					OleDbCommand mycommand= new OleDbCommand(myorder,myCn); 
					mycommand.Parameters.AddWithValue("@WebName",WebName.Text);
					OleDbDataReader dr=mycommand.ExecuteReader(); 
					// 当记录存在使显示当前结果
					if(dr.Read())
					{
						// An existing name goes to the edit page instead of adding a second row.
						Response.Redirect("Admin_EditSystemBase.aspx");
					}
					else
					{
						dr.Close();
						// The eight ? marks are bound by position, in the order of the
						// AddWithValue calls below.
						string cmdSql="insert into Config (WebName,WebUrl,WebLogo,WebEmail,CAddress,CTel,CQQ,Webcopyright) values (?,?,?,?,?,?,?,?)";//保存到数据库的插入查询语句 
						OleDbCommand mycmd=new OleDbCommand(cmdSql,myCn);
						mycmd.Parameters.AddWithValue("@WebName",WebName.Text);
						mycmd.Parameters.AddWithValue("@WebUrl",WebUrl.Text);
						mycmd.Parameters.AddWithValue("@WebLogo",WebLogo.Text);
						mycmd.Parameters.AddWithValue("@WebEmail",WebEmail.Text);
						mycmd.Parameters.AddWithValue("@CAddress",CAddress.Text);
						mycmd.Parameters.AddWithValue("@CTel",CTel.Text);
						mycmd.Parameters.AddWithValue("@CQQ",CQQ.Text);
						mycmd.Parameters.AddWithValue("@Webcopyright",Webcopyright.Text);
						mycmd.ExecuteNonQuery();
						Response.Write("<script>alert('信息成功添加');</script>");
					}
			
			}
		    catch(System.Exception Exc)
		{
			// Any database failure is written into the page as full exception text.
			Response.Write(Exc.ToString());
		}
		finally
		{
			// Runs on every path, including the redirect and the error branches.
			myCn.Close();
				
		}
   }
}
}
