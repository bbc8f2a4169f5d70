/*
 * Registration control that adds an admin account. On submit it first compares the two password
 * boxes. It then asks UserRegDb how many Admin rows already use the user name. If none do, it
 * stores the name with a shortened MD5 hash of the password. Each outcome writes a script alert,
 * and most also send the browser back in its history.
 */
namespace vote.admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		UserReg1 的摘要说明。
	/// </summary>
	public class UserReg1 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox UserName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox APassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox CPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.Button SubMit;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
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
			this.SubMit.Click += new System.EventHandler(this.SubMit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SubMit_Click(object sender, System.EventArgs e)
		{
			// A mismatch stops here without any database access and returns the browser one page
			// back.
			if(CPassword.Text!=APassword.Text)
			{
				Response.Write("<script>alert('确认密码不正确！');</script>");
				Response.Write("<script>history.go(-1);</script>");
			}
			else
			{
				UserRegDb userreg=new UserRegDb();
				string usreg="select count(*) from Admin where UserName=?";
				
				// The ? in usreg is bound to the user name. Any count above zero means the name is
				// taken.
				int count=userreg.UserRegSelect(usreg,UserName.Text);
				if(count>0)
				{
					Response.Write("<script>alert('此用户名已被注册！');</script>");
					Response.Write("<script>history.go(-1);</script>");
				}
				else
				{
					// The MD5 digest comes back as 32 hex characters. After lower-casing,
					// Substring(8,16) keeps characters 8 through 23. login.ascx.cs builds the same
					// 16-character value, so both places must keep the same slice or stored
					// passwords stop matching.
					string password = (System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(APassword.Text,"MD5").ToLower());
					password=password.Substring(8,16);
					string adduser="insert into Admin (UserName,APassword)values(?,?)";
					// ExecuteNonQuery returns the number of rows affected. Only exactly 1 counts
					// as success; any other count shows the failure alert.
					int i=userreg.UserReg(adduser,UserName.Text,password);
					if(i==1)
					{
						Response.Write("<script>alert('用户注册成功！');</script>");
						Response.Write("<script>history.go(-2);</script>");
					}
					else
						Response.Write("<script>alert('用户注册失败！');</script>");
				}
			}		
			
		}
	}
}
