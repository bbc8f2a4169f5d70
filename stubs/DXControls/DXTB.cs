// Stand-in for the DX rich-text editor (DXControls.DXTB, namespace DX imported but unused): a
// multi-line text box that keeps its posted Text.
namespace DXControls
{
	public class DXTB : System.Web.UI.WebControls.TextBox
	{
		public DXTB()
		{
			TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
		}
	}
}

namespace DX
{
}
