/*
 * Design-time support for the drop-down list: a data-bound control designer that requests a
 * preview instance and renders exactly what its base class produces, adding nothing.
 */
using Obout.Interface;
using Obout.Interface.Design;

using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;


namespace Obout.Interface.Design
{
    [SupportsPreviewControl(true)]
    public sealed class OboutDropDownListDesigner : System.Web.UI.Design.WebControls.DataBoundControlDesigner
    {
        public override string GetDesignTimeHtml(System.Web.UI.Design.DesignerRegionCollection designerRegions)
        {
            
            return base.GetDesignTimeHtml(designerRegions);
        }
    }
}
