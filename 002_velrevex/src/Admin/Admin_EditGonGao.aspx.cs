/*
 * Edits one GonGao row, chosen by the ID query value: its title, body, zuozhe and Addtime. On the
 * first GET, CDataBind loads the row into the text boxes and the Editor1 control, formatting
 * Addtime as a short date. Submit_Click writes all four values back with positional parameters.
 * Requests without a session login are redirected to the login page in Page_Load before either
 * method runs.
 */
namespace velrevex.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Configuration; 

	public class Admin_EditGonGao : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.TextBox zuozhe;
		protected System.Web.UI.WebControls.TextBox Addtime;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected CuteEditor.Editor Editor1;
		public int CID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["AdminName"] == null)
				Response.Redirect("Admin_Login.aspx");
			if(!IsPostBack)
				CDataBind();
		}
		private void CDataBind()
		{
			// This local CID hides the field of the same name, so the field keeps its default of
			// 0. The parse runs before the try, so a missing ID is not caught here.
			int CID = Convert.ToInt32(Request.QueryString["ID"].Trim());
			string dbPath = ConfigurationSettings.AppSettings["dbPath"];
			string connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
			OleDbConnection Conn = new OleDbConnection(connectionString);
			try
			{
				Conn.Open();
				string strSql = "select ID,Title,GonGao,zuozhe,Addtime from GonGao where ID=" + CID;
				OleDbCommand cmd = new OleDbCommand(strSql,Conn);
				OleDbDataReader rdr = cmd.ExecuteReader();
				if(rdr.Read())
				{
					Title.Text = rdr["Title"].ToString();
					Editor1.Text = rdr["GonGao"].ToString();
					zuozhe.Text = rdr["zuozhe"].ToString();
					// ToShortDateString uses the server's current culture, and Submit_Click sends
					// this text back unchanged as the Addtime parameter.
					Addtime.Text = Convert.ToDateTime(rdr["Addtime"]).ToShortDateString();
					rdr.Close();
				}
				else
					Response.Write("对不起，请先填加公告");
			}
			catch(Exception e1)
			{
				Response.Write(e1.ToString());
			}
			finally
			{
				Conn.Close();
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

		private void Submit_Click(object sender, System.EventArgs e)
		{
			string dbPath = ConfigurationSettings.AppSettings["dbPath"];
			string connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath);
			OleDbConnection Conn = new OleDbConnection(connectionString);
			try
			{
				// Here the parse is inside the try, so a bad ID is written out as exception text.
				int CID = Convert.ToInt32(Request.QueryString["ID"].Trim());
				Conn.Open();
				string strSql;
				// The four placeholders take the Add calls below in order: Title, the editor body,
				// zuozhe, then Addtime.
				strSql = "Update  GonGao set Title=?,GonGao=?,zuozhe=?,Addtime=? where ID=" + CID ;
				OleDbCommand cmd = new OleDbCommand(strSql,Conn);
				cmd.Parameters.Add(new OleDbParameter("?", Title.Text));
				cmd.Parameters.Add(new OleDbParameter("?", Editor1.Text));
				cmd.Parameters.Add(new OleDbParameter("?", zuozhe.Text));
				cmd.Parameters.Add(new OleDbParameter("?", Addtime.Text));
				cmd.ExecuteNonQuery();
				// No history step follows, so the form stays on screen after the alert.
				Response.Write("<script>alert('公告成功更新');</script>"); 
			}
			catch(Exception e1)
			{
				Response.Write(e1.ToString());
			}
			finally
			{
				Conn.Close();
			}
		}
	}
}
