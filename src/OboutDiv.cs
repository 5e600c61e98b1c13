/*
 * WebControl that renders as an HTML div element and is hidden from the designer toolbox.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obout.Interface
{
	[ToolboxItem(false)]
	public class OboutDiv : WebControl
	{
		protected override HtmlTextWriterTag TagKey 
		{
			get
			{
				return HtmlTextWriterTag.Div;
			}
		}
	}
}
