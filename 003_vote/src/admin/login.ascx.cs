/*
 * Sign-in control guarded by a four-digit check code. On first load, rnd shows a random code in
 * Label1 and keeps it in Session["rnd"]. On submit, the typed code must match that value. The
 * password is then hashed the same way as in UserReg.ascx.cs, and UserRegDb counts Admin rows with
 * that name and hash. A match sets Session["flag"] to true, which the admin pages check; a miss
 * issues a new code and sends the browser back.
 */
namespace vote.admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		login 的摘要说明。
	/// </summary>
	public class login : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox UserName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox APassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox Crnd;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.Button SubMit;

		private  void  Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				rnd();
			}
		}

		public void rnd()	//验证码
		{
			byte[] buf=new byte[4];
			int  inter;
			new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(buf);
			// Four random bytes form a uint, and modulo 8999 gives 0 to 8998. The code therefore
			// falls between 1000 and 9998 and always has four digits. Example: remainder 0 gives
			// 1000, remainder 8998 gives 9998.
			inter   =   1000   +  (int)(BitConverter.ToUInt32(buf,0) % 8999);
			Label1.Text=inter.ToString();
			Session["rnd"]=inter;
		}


		override   protected   void   OnInit(EventArgs   e)
		{
			//
			// CODEGEN:   该调用是   ASP.NET   Web   窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}

		///   <summary>
		///   设计器支持所需的方法   -   不要使用代码编辑器修改
		///   此方法的内容。
		///   </summary>
		private   void   InitializeComponent()
		{				
			this.SubMit.Click += new System.EventHandler(this.SubMit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void SubMit_Click(object sender, System.EventArgs e)
		{
			// The typed code is compared as text with the stored number's string form. A session
			// without a stored code is treated as a mismatch.
			if(Session["rnd"]==null || Crnd.Text!=Session["rnd"].ToString()) 
			{Response.Redirect("Login.aspx");
			}
			else
			{
					// Must produce the same 16-character slice of the lower-case MD5 hex as
					// UserReg.ascx.cs, or no stored row can match.
					string password =(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(APassword.Text,"MD5").ToLower()).Substring(8,16);
					string userreg="select count(*) from Admin where UserName=? and APassword=?";
					UserRegDb myuser=new UserRegDb();
					int count=myuser.UserRegSelect(userreg,UserName.Text,password);
					if(count>0)
					{
						Session["flag"]=true;
						Response.Redirect("admin/admin.aspx");
					}
					else
					{
						// A new code replaces Session["rnd"], so the code shown before this
						// attempt no longer matches.
						rnd();
						Response.Write("<script>alert('登录失败');</script>");
						Response.Write("<script>history.go(-2);</script>");
					}
			}
		}

	}
}
