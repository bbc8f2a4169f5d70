// Stand-in for Dundas Chart for ASP.NET (Dundas.Charting.WebControl: Chart, Series, DataPoint).
// Instead of drawing the chart it renders the bound points as an HTML table: label, value and
// share of each point, the series' tool tip and link on the label, the legend's on the share,
// with the keywords #VALX, #VAL, #PERCENT (optionally with a {format}) and #INDEX replaced;
// a point whose CustomAttributes hold "Exploded=true" is marked (class "exploded").
// Only the members the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Dundas.Charting.WebControl
{
	public class Chart : System.Web.UI.WebControls.WebControl
	{
		readonly SeriesCollection series = new SeriesCollection();
		public SeriesCollection Series { get { return series; } }
		public string Title { get; set; }

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<table id=\"" + ClientID + "\">");
			if (!string.IsNullOrEmpty(Title)) writer.Write("<caption>" + HttpUtility.HtmlEncode(Title) + "</caption>");
			foreach (Series s in series.list)
			{
				double total = 0;
				foreach (DataPoint p in s.Points.list) total += p.YValue;
				for (int i = 0; i < s.Points.list.Count; i++)
				{
					DataPoint p = s.Points.list[i];
					bool exploded = (p.CustomAttributes ?? "").IndexOf("Exploded=true", StringComparison.OrdinalIgnoreCase) >= 0;
					writer.Write(exploded ? "<tr class=\"exploded\">" : "<tr>");
					writer.Write("<td>" + Link(s.Href, s.ToolTip, HttpUtility.HtmlEncode(p.XValue), p, i, total) + "</td>");
					writer.Write("<td>" + p.YValue + "</td>");
					writer.Write("<td>" + Link(s.LegendHref, s.LegendToolTip, Keywords("#PERCENT", p, i, total), p, i, total) + "</td></tr>");
				}
			}
			writer.Write("</table>");
		}

		static string Link(string href, string toolTip, string text, DataPoint p, int index, double total)
		{
			string title = toolTip == null ? "" : " title=\"" + HttpUtility.HtmlAttributeEncode(Keywords(toolTip, p, index, total)) + "\"";
			if (string.IsNullOrEmpty(href)) return "<span" + title + ">" + text + "</span>";
			return "<a href=\"" + HttpUtility.HtmlAttributeEncode(Keywords(href, p, index, total)) + "\"" + title + ">" + text + "</a>";
		}

		static string Keywords(string text, DataPoint p, int index, double total)
		{
			return Regex.Replace(text, @"#(VALX|VAL|PERCENT|INDEX)(\{([^}]*)\})?", m =>
			{
				string format = m.Groups[3].Value;
				switch (m.Groups[1].Value)
				{
					case "VALX": return p.XValue;
					case "VAL": return p.YValue.ToString(format);
					case "PERCENT": return (total == 0 ? 0 : p.YValue / total).ToString(format == "" ? "P" : format);
					default: return index.ToString();
				}
			});
		}
	}

	public class SeriesCollection
	{
		internal readonly List<Series> list = new List<Series>();

		public Series Add(string name)
		{
			Series s = new Series(name);
			list.Add(s);
			return s;
		}

		public Series this[string name] { get { return list.Find(s => s.Name == name); } }
	}

	public class Series
	{
		readonly DataPointCollection points = new DataPointCollection();
		public Series(string name) { Name = name; }
		public string Name { get; set; }
		/// <summary>
		/// ChartType, ShadowOffset, BorderColor and the series' CustomAttributes are only stored
		/// and never read by Render, whereas Dundas draws the series by them.
		/// </summary>
		public string ChartType { get; set; }
		public int ShadowOffset { get; set; }
		public Color BorderColor { get; set; }
		public string CustomAttributes { get; set; }
		public string ToolTip { get; set; }
		public string LegendToolTip { get; set; }
		public string Href { get; set; }
		public string LegendHref { get; set; }
		public DataPointCollection Points { get { return points; } }
	}

	public class DataPointCollection
	{
		internal readonly List<DataPoint> list = new List<DataPoint>();
		public int Count { get { return list.Count; } }
		public DataPoint this[int index] { get { return list[index]; } }

		public void DataBindXY(IEnumerable xValues, params IEnumerable[] yValues)
		{
			list.Clear();
			// Only the first set of Y values is bound, one value per X value, while Dundas keeps
			// every set given as the point's Y values.
			IEnumerator y = yValues[0].GetEnumerator();
			foreach (object x in xValues)
			{
				y.MoveNext();
				DataPoint p = new DataPoint();
				p.XValue = x == null ? "" : x.ToString();
				p.YValue = Convert.ToDouble(y.Current);
				list.Add(p);
			}
		}
	}

	public class DataPoint
	{
		internal string XValue;
		internal double YValue;
		public string CustomAttributes { get; set; }
	}
}
