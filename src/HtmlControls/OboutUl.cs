/*
 * WebControl subclass that renders as an HTML ul element and is hidden from the designer toolbox.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obout.Interface.HtmlControls
{
    [ToolboxItem(false)]
    public class OboutUl : WebControl
    {
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Ul;
            }
        }
    }
}
