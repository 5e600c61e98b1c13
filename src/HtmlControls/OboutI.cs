using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing.Design;

namespace Obout.Interface.HtmlControls
{
    /// <summary>
    /// Renders an "I" (italic) tag around its content.
    /// </summary>
    [
    ToolboxItem(false)
    ]
    public class OboutI : WebControl
    {

        /// <summary>
        /// Changing the tag key is enough to make WebControl render an i element instead of a span.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.I; }
        }
    }
}
