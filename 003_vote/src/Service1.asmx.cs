namespace vote {
    using System.Web;
    using System.Web.Services;
	/// <summary>
	/// Service1 的摘要说明。
	/// </summary>
	public class Service1 : System.Web.Services.WebService {
        /// <summary>
        /// Runs the designer setup. InitializeComponent is empty here, so components stays null.
        /// </summary>
        public Service1() {
            //CODEGEN: 该调用是 ASP.NET Web 服务设计器所必需的
            InitializeComponent();
        }
        #region 组件设计器生成的代码
        //WEB 服务设计器所必需的
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent() 
		{
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing ) 
		{
            //CODEGEN: 此过程是 ASP.NET Web 服务设计器所必需的
            //请勿使用代码编辑器修改
            if(disposing && components != null) 
			{
                // The container is disposed only on an explicit Dispose and only if one exists.
                // This class never assigns components.
                components.Dispose();
            }
            base.Dispose(disposing);		
		}
		#endregion

		/// <summary>
		/// Exposed as a web method. It always returns the same fixed text.
		/// </summary>
		[WebMethod]
		public string HelloWorld()
		{
			return "Hello World";
		}
	}
}
