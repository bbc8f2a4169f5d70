/*
 * Lets a logged-in administrator edit the site's default.aspx in the Editor1 control. Button1
 * loads the file's text into the editor, and Button2 writes the editor's text back over the file.
 * Both steps use the system default encoding.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using CuteEditor;
namespace velrevex.Admin	
{
	/// <summary>
	/// velrevex001 的摘要说明。
	/// </summary>
	public class velrevex001 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected CuteEditor.Editor Editor1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The redirect ends the response, so anonymous requests never reach the button
			// handlers.
			if (Session["AdminName"]== null)
			{
				Response.Redirect("Admin_Login.aspx");
				 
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string sFilePath;
			sFilePath=Server.MapPath("../default.aspx");  //此代码就是修改文件的路径

			// The file is read in the system default encoding, the same encoding Button2 writes
			// with, so a load and save round trip keeps the file's encoding.
			StreamReader objReader=new StreamReader(sFilePath,System.Text.Encoding.Default);//读取文本的函数
			Editor1.Text=objReader.ReadToEnd();
			objReader.Close();
			Response.Write("<script>alert('获取成功');</script>");
		}	

		private void Button2_Click(object sender, System.EventArgs e)
		{
			string sFilePath;
			sFilePath=Server.MapPath("../default.aspx");	//定义要修改文件的路径

			// Passing false replaces the file's whole contents with Editor1.Text instead of
			// appending.
			StreamWriter objWrite=new StreamWriter(sFilePath,false,System.Text.Encoding.Default);//写入文本的函数
			objWrite.Write(Editor1.Text);

			objWrite.Close();
			// After the alert the script reloads velrevex001.aspx, so the page comes back with a
			// fresh editor.
			Response.Write("<script>alert('更新成功');location.href='velrevex001.aspx';</script>");
		}

	}
}
