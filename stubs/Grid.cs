// Stand-in, not the real grid: a plain container under the type name that
// OboutControlFactory.IsGridType compares, with only what the factory uses. It serves its own
// client callback by rendering its child controls and returning that HTML, and
// IsInCallbackHierarchy() is true while that callback is being served.
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obout.Grid
{
    public class Grid : Panel, ICallbackEventHandler
    {
        private bool servingCallback;

        public bool IsInCallbackHierarchy()
        {
            return servingCallback;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
        }

        public string GetCallbackResult()
        {
            servingCallback = true;
            try
            {
                StringWriter html = new StringWriter();
                RenderChildren(new HtmlTextWriter(html));
                return html.ToString();
            }
            finally
            {
                servingCallback = false;
            }
        }
    }
}
