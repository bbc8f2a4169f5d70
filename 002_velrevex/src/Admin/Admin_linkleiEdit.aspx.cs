/*
 * Renames one link category chosen by the id query value. On the first request CDataBind reads the
 * category's name into TextBox1. On postback Button1_Click writes the box back with a
 * parameterized UPDATE for that id. Each method opens its own connection from the dbPath setting
 * and closes it in finally.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace velrevex.Admin
{
	/// <summary>
	/// Admin_linkleiEdit 的摘要说明。
	/// </summary>
	public class Admin_linkleiEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button Button1;
		public int CID;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["AdminName"]==null)
				Response.Redirect("Admin_Login.aspx");
			// Binding only on the first request keeps the posted edit in TextBox1 for
			// Button1_Click to save.
			if(!IsPostBack)
				CDataBind();
		}
		//下面的函数的作用是得到要修改的分类ID所对应的分类名字
		private void CDataBind()
		{
			//将string类型的ID转换为int类型。
			int ID=Convert.ToInt32(Request.QueryString["id"].Trim());
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+this.Server.MapPath(dbPath);
			OleDbConnection nwdConn=new OleDbConnection(ConnStr);
			try
			{
				nwdConn.Open();
				string strSql="select name from linklei where id="+ID;
				OleDbCommand gnCommand=new OleDbCommand(strSql,nwdConn);
				OleDbDataReader dr=gnCommand.ExecuteReader();
				// An unknown id leaves the box empty and prints a message asking for a category to
				// be added first.
				if(dr.Read())
				{
					TextBox1.Text=dr["name"].ToString();
					dr.Close();
				}
				else
					Response.Write("对不起，请先填加分类");
			}
			catch(Exception Exc)
			{ 
				Response.Write(Exc.ToString());
			}
			finally 
			{
				nwdConn.Close();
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//下面的函数的作用是更新修改的数据到数据库中。
		private void Button1_Click(object sender, System.EventArgs e)
		{
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+this.Server.MapPath(dbPath);
			OleDbConnection nwdConn=new OleDbConnection(ConnStr);
			try
			{
				//将string类型的ID转换为int类型。
				int ID=Convert.ToInt32(Request.QueryString["id"].Trim());
				nwdConn.Open();
				// The name goes through the ? parameter, while id is an already parsed int joined
				// into the text.
				string strSql="Update linklei set name=?"
					+" where id="+ID;
				OleDbCommand gnCommand=new OleDbCommand(strSql,nwdConn);
				gnCommand.Parameters.Add(new OleDbParameter("@name",this.TextBox1.Text));
				gnCommand.ExecuteNonQuery();
				// No redirect follows, so the returned page still shows the posted name in the
				// box.
				Response.Write ("<script>alert('友情分类成功更新');</script>");
			}
			catch(Exception Exc)
			{ 
				Response.Write(Exc.ToString());
			}
			finally 
			{
				nwdConn.Close();
			} 
		}
	}
}
