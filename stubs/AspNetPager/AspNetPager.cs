// Stand-in for Wuqi.Webdiyer.AspNetPager (the AspNetPager control by Webdiyer), which no package
// registry serves: only the members the code calls. Keeps RecordCount, PageSize and
// CurrentPageIndex (1-based) in ViewState, shows CustomInfoText and renders page links that post
// back; a click raises PageChanged with the chosen page.
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
	public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);

	public class PageChangedEventArgs : EventArgs
	{
		readonly int newPageIndex;
		public PageChangedEventArgs(int newPageIndex) { this.newPageIndex = newPageIndex; }
		public int NewPageIndex { get { return newPageIndex; } }
	}

	public class AspNetPager : WebControl, IPostBackEventHandler
	{
		public event PageChangedEventHandler PageChanged;

		int Get(string key, int def)
		{
			object o = ViewState[key];
			return o == null ? def : (int)o;
		}

		public int RecordCount
		{
			get { return Get("RecordCount", 0); }
			set { ViewState["RecordCount"] = value; }
		}

		public int PageSize
		{
			get { return Get("PageSize", 10); }
			set { ViewState["PageSize"] = value; }
		}

		public int CurrentPageIndex
		{
			get { return Get("CurrentPageIndex", 1); }
			set { ViewState["CurrentPageIndex"] = value; }
		}

		public int PageCount
		{
			get { return PageSize <= 0 ? 0 : (RecordCount + PageSize - 1) / PageSize; }
		}

		public string CustomInfoText
		{
			get { object o = ViewState["CustomInfoText"]; return o == null ? "" : (string)o; }
			set { ViewState["CustomInfoText"] = value; }
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			int page;
			if (!int.TryParse(eventArgument, out page)) return;
			if (page > PageCount) page = PageCount;
			if (page < 1) page = 1;
			if (PageChanged != null) PageChanged(this, new PageChangedEventArgs(page));
		}

		protected override void Render(HtmlTextWriter writer)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<div id=\"").Append(ClientID).Append("\"><span>").Append(CustomInfoText).Append("</span> ");
			int count = PageCount, current = CurrentPageIndex;
			Link(sb, "首页", 1, current > 1);
			Link(sb, "上一页", current - 1, current > 1);
			// Every page from 1 to PageCount gets its own link here, whereas AspNetPager shows
			// only NumericButtonCount numbered buttons (10 by default) at a time.
			for (int i = 1; i <= count; i++)
				Link(sb, i.ToString(), i, i != current);
			Link(sb, "下一页", current + 1, current < count);
			Link(sb, "尾页", count, current < count);
			sb.Append("</div>");
			writer.Write(sb.ToString());
		}

		void Link(StringBuilder sb, string text, int page, bool enabled)
		{
			if (enabled)
				sb.Append("<a href=\"").Append(HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, page.ToString())))
					.Append("\">").Append(text).Append("</a> ");
			else
				sb.Append("<span>").Append(text).Append("</span> ");
		}
	}
}
