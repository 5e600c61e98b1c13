/*
 * Web control whose outer tag renders as an li element; it is kept out of the designer toolbox.
 */
using System.Web.UI;
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace Obout.Interface.HtmlControls
{
    [ToolboxItem(false)]
    public class OboutLi : WebControl
    {
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Li;
            }
        }
    }
}
