/*
 * Design-time designer for the text box control; it requests a preview instance and returns the
 * base ControlDesigner markup without change.
 */
using Obout.Interface;
using Obout.Interface.Design;

using System.Web.UI;
using System.Web.UI.Design;


namespace Obout.Interface.Design
{
    [SupportsPreviewControl(true)]
    public sealed class OboutTextBoxDesigner : System.Web.UI.Design.ControlDesigner
    {
        public override string GetDesignTimeHtml(System.Web.UI.Design.DesignerRegionCollection designerRegions)
        {
            return base.GetDesignTimeHtml(designerRegions);
        }
    }
}
