/*
 * Web control whose outer tag renders as a span element; it is hidden from the designer toolbox.
 */
using System;

using System.Web.UI;
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace Obout.Interface
{
    [ToolboxItem(false)]
    public class OboutSpan : WebControl
    {
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Span;
            }
        }
    }
}
