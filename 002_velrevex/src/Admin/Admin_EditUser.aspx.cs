/*
 * Loads one Admin row, chosen by the ID query value, into a form and writes the edited values back
 * with an UPDATE. Page_Load checks the session first. A visitor who is not logged in is
 * redirected, and anyone whose Purview is not "1" may only open the row whose ID equals their own
 * AdminID. On the first request EditUserDataBind fills the controls. On postback Submit_Click
 * reads them and maps the role label text back to its digit. Both methods open their own Jet
 * connection from the dbPath setting and close it in finally.
 */
using System;
using System.Data;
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
	/// Admin_EditUser 的摘要说明。
	/// </summary>
	public class Admin_EditUser : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox AdminName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox UPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox QQ;
		protected System.Web.UI.WebControls.TextBox MSN;
		protected System.Web.UI.WebControls.TextBox Tel;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox Address;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.Label Purview;
		protected System.Web.UI.WebControls.Label UserName;
		protected System.Web.UI.WebControls.Label Sex;
		protected System.Web.UI.WebControls.Button Submit;
	
		private void Page_Load(object sender, System.EventArgs e)
		{	
			// Response.Redirect ends the response, so no later line runs for a visitor without
			// AdminName in the session.
			if(Session["AdminName"]==null)
				Response.Redirect("Admin_Login.aspx");
			//只有系统管理员可以修改别的用户，其他级别只能修改自己
			if(Convert.ToString(Session["Purview"])!="1"&&Convert.ToString(Session["AdminID"])!=Request.QueryString["ID"])
				Response.Redirect("Admin_Login.aspx");
			// Filling only on the first request keeps the posted edits from being overwritten
			// before Submit_Click reads them.
			if(!IsPostBack)
				EditUserDataBind();
			
		}
		//下面函数的作用是修改用户的资料。
		private void EditUserDataBind()
		{	
			//下面的四行动态得到数据库的位置，因为数据库的位置可能会更换。
			//如果把数据库挪到另外一个地方，只需要修改web.conf这个文件，而一般不需要修改C#文件
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+this.Server.MapPath(dbPath);
			OleDbConnection nwdConn=new OleDbConnection(ConnStr);
			try
			{
				// If ID is missing, Trim throws, and the catch writes the exception text instead
				// of filling the form.
				nwdConn.Open();int ID=Convert.ToInt32(Request.QueryString["ID"].Trim());
				string strSql="select ID,AdminName,Password,UserName,Purview,QQ,MSN,SEX,Tel,Address from Admin where ID="+ID;
				OleDbCommand gnCommand=new OleDbCommand(strSql,nwdConn);
				OleDbDataReader dr=gnCommand.ExecuteReader();
				if(dr.Read())
				{
					AdminName.Text=dr["AdminName"].ToString();
					// Index 2 is Password in the select list above, so reordering those columns
					// changes what lands here.
					UPassword.Text=dr.GetString(2);
					// Digits 1, 2 and 3 become the three role names, and any other stored value,
					// including empty, gets the fallback text. Submit_Click maps these names back,
					// so both lists must change together.
					if(dr["purview"].ToString()=="1")
						Purview.Text="系统管理员";
					else if(dr["purview"].ToString()=="2")
						Purview.Text="普通管理员";
					else if(dr["purview"].ToString()=="3")
						Purview.Text="文字编辑员";
					else
						Purview.Text="添加时没有选择级别";
					QQ.Text=dr["QQ"].ToString();
					MSN.Text=dr["MSN"].ToString();
					UserName.Text=dr["UserName"].ToString();
					Sex.Text=dr["SEX"].ToString();
					Tel.Text=dr["Tel"].ToString();
					Address.Text=dr["Address"].ToString();
				}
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
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//下面的函数是修改后更新数据库。
		private void Submit_Click(object sender, System.EventArgs e)
		{			
			// This parse sits outside the try, so a missing or non-numeric ID fails before any
			// connection opens.
			int ID=Convert.ToInt32(Request.QueryString["ID"].Trim());
				string dbPath=ConfigurationSettings.AppSettings["dbPath"];
				string ConnStr="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+this.Server.MapPath(dbPath);
				OleDbConnection nwdConn=new OleDbConnection(ConnStr);
			try
			{
				string strPurview;
					nwdConn.Open();
					// Round trip example: stored "2" is shown as 普通管理员 and written back as "2".
					// The fallback text is written back as "0".
					if(Purview.Text=="系统管理员")
						strPurview="1";
					else if(Purview.Text=="普通管理员")
						strPurview="2";
					else if(Purview.Text=="文字编辑员")
						strPurview="3";
					else
						strPurview="0";
					// OleDb binds ? placeholders by position, not by name, so the Add calls below
					// must stay in this column order.
					string strsql="update Admin set AdminName=?,[Password]=?,Purview=?,QQ=?,MSN=?,UserName=?,SEX=?,Tel=?,Address=? where ID="+ID;
					OleDbCommand cmd=new OleDbCommand(strsql,nwdConn);
					cmd.Parameters.Add(new OleDbParameter("@AdminName",AdminName.Text));
					cmd.Parameters.Add(new OleDbParameter("@Password",UPassword.Text));
					cmd.Parameters.Add(new OleDbParameter("@Purview",strPurview));
					cmd.Parameters.Add(new OleDbParameter("@QQ",QQ.Text));
					cmd.Parameters.Add(new OleDbParameter("@MSN",MSN.Text));
					cmd.Parameters.Add(new OleDbParameter("@UserName",UserName.Text));
					cmd.Parameters.Add(new OleDbParameter("@SEX",Sex.Text));
					cmd.Parameters.Add(new OleDbParameter("@Tel",Tel.Text));
					cmd.Parameters.Add(new OleDbParameter("@Address",Address.Text));
					cmd.ExecuteNonQuery();
					Response.Write ("<script>alert('用户资料修改成功');</script>");
					// Goes back two history entries, past the postback, to the page shown before
					// the form.
					Response.Write("<script>history.go(-2);</script>");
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
