// Stand-in, not the real page class: an empty Page under the type name that
// OboutControlFactory.CheckAjaxPageInheritance compares, so that a page inheriting it gets each
// control's start script written inline.
namespace DrameTec
{
    public class oboutAJAXPage : System.Web.UI.Page
    {
    }
}
