/*
 * Declares what an implementing control exposes: its style folder and stylesheet-link state,
 * design-time and child-creation flags, a client-id table, the links added to the head, a
 * container div, script content and a ScriptManagerHelper, plus methods to build client script and
 * to force child controls.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Obout.Interface.Interfaces
{
    public interface IOboutControl
    {
        #region Properties

        string FolderStyle { get; set; }

        bool StyleSheetReferenceAdded { get; set; }

        bool HasChildControlsCreated { get; }

        string LinkToEmbeddedStyleSheet { get; }

        bool IsDesignTimeRender { get; }

        Hashtable AvailableClientIds { get; }

        List<HtmlLink> HtmlLinksAddedToHead { get; }

        OboutDiv Container { get; }

        Literal ScriptContainerContent { get; set; }

        ScriptManagerHelper ScriptManager { get; set; }


        #endregion


        string CreateClientScript(bool createOnlyClientObject);

        void ForceCreateChildControls();
    }
}
