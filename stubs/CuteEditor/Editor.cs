// Stand-in for CuteEditor.Editor (CuteSoft's rich-text editor control), which no package registry
// serves: a multi-line text box that keeps its posted Text, the only member the code uses.
using System.Web.UI.WebControls;

namespace CuteEditor
{
	public class Editor : TextBox
	{
		public Editor()
		{
			TextMode = TextBoxMode.MultiLine;
		}
	}
}
