/*
 * Shared helpers that let the Obout.Interface controls, reached through IOboutControl, set up,
 * register and render themselves the same way. Init gives a control its ScriptManagerHelper, and
 * later steps read it. CreateChildControls adds the stylesheet link and a hidden script div to the
 * control's Container. RegisterClientScripts adds the core, factory and per-type script includes.
 * Render writes the Container and then the client-object script, as startup script or, inside a
 * grid callback, into the hidden div. Resources are looked up by the nearest type whose base lies
 * outside Obout.Interface, and claimed client ids are kept per page in Page.Items.
 */
using System;
using System.Collections;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Reflection;

using Obout.Interface.Interfaces;

namespace Obout.Interface
{
    public static class OboutControlFactory
    {
        /// <summary>
        /// Chooses a stylesheet URL, from FolderStyle or from an embedded resource. It adds the URL
        /// as a link in the page head, as a link in the control's Container, or as a client script
        /// block during an async postback.
        /// </summary>
        public static void AddStyleSheetReferences(Control control)
        {
            // Precondition: the control implements IOboutControl, whose members are read below.
            IOboutControl oControl = control as IOboutControl;

            // Inside an Obout.Grid.Grid, single-line text boxes and drop-down lists add no
            // stylesheet at all, while a multi-line text box still gets one.
            if (IsInsideGrid(control))
            {
                if (
                    (control is OboutTextBox && ((OboutTextBox)control).TextMode != TextBoxMode.MultiLine)
                    || (control is OboutDropDownList)
                )
                {
                    return;
                }
            }

            // For a user subclass this walks up to the Obout.Interface type, so the web resource
            // URL and the script-block key use the library type.
            Type t = GetBaseInterfaceType(control.GetType());

            // At design time the link is rebuilt on every call. At run time the
            // StyleSheetReferenceAdded flag, set at the end, makes later calls on the same control
            // add nothing.
            if (IsDesignTimeRender(control) || !oControl.StyleSheetReferenceAdded)
            {
                String stylesheetUrl;
                if (!String.IsNullOrEmpty(oControl.FolderStyle))
                {
                    String stylesheetName = "style.css";
                    if (control is OboutTextBox && ((OboutTextBox)control).TextMode == TextBoxMode.MultiLine)
                    {
                        stylesheetName = "style_multiline.css"; 
                    }
 
                    // Path.Combine may join with a backslash, so slashes are normalised. For
                    // example, FolderStyle "~/styles/grand_gray" becomes
                    // "~/styles/grand_gray/style.css", which starts with "~" and is resolved to an
                    // application-relative URL.
                    stylesheetUrl = System.IO.Path.Combine(oControl.FolderStyle, stylesheetName);
                    stylesheetUrl = stylesheetUrl.Replace("\\", "/");
                    // Only a leading tilde triggers resolution; other relative or absolute paths
                    // are used unchanged.
                    if (stylesheetUrl.IndexOf("~") == 0)
                    {
                        stylesheetUrl = control.ResolveUrl(stylesheetUrl);
                    }
                }
                else
                {
                    // Without FolderStyle, the control's LinkToEmbeddedStyleSheet names a resource
                    // in the assembly of type t.
                    stylesheetUrl = control.Page.ClientScript.GetWebResourceUrl(t, oControl.LinkToEmbeddedStyleSheet);
                }
                    
                // With a server-side page header the link goes into the head. Without one it is
                // added to the control's own Container, so it renders inside the control's markup.
                if (control.Page != null && control.Page.Header != null)
                {
                    HtmlLink linkScriptStyles = new HtmlLink();
                    linkScriptStyles.Attributes.Add("type", "text/css");
                    linkScriptStyles.Attributes.Add("rel", "stylesheet");
                    linkScriptStyles.Href = stylesheetUrl;

                    // During an AJAX async postback the stylesheet is added by a registered client
                    // script block instead of a link element.
                    if (IsDesignTimeRender(control) || !oControl.ScriptManager.isAjax || !oControl.ScriptManager.IsInAsyncPostBack())
                    {
                        // Links this control added before are first taken out of the head, so
                        // repeated calls (every design-time render) leave a single link per
                        // control in the head.
                        if (oControl.HtmlLinksAddedToHead.Count > 0)
                        {
                            foreach (HtmlLink htmlLink in oControl.HtmlLinksAddedToHead)
                            {
                                control.Page.Header.Controls.Remove(htmlLink);
                            }
                        }

                        oControl.HtmlLinksAddedToHead.Add(linkScriptStyles);
                        control.Page.Header.Controls.Add(linkScriptStyles);
                    }
                    else
                    {
                        // The key is the type name plus "StyleSheet", so every instance of one
                        // control type shares it.
                        oControl.ScriptManager.RegisterClientScriptBlock(t.ToString() + "StyleSheet", JSHelper.AddStyleSheet(stylesheetUrl), true);
                    }
                }
                else
                {
                    HtmlLink linkScriptStyles = new HtmlLink();
                    linkScriptStyles.Attributes.Add("type", "text/css");
                    linkScriptStyles.Attributes.Add("rel", "stylesheet");
                    linkScriptStyles.Attributes.Add("display", "all");
                    linkScriptStyles.Href = stylesheetUrl;

                    if (IsDesignTimeRender(control) || !oControl.ScriptManager.isAjax || !oControl.ScriptManager.IsInAsyncPostBack())
                    {
                        oControl.Container.Controls.Add(linkScriptStyles);
                    }
                    else
                    {
                        oControl.ScriptManager.RegisterClientScriptBlock(t.ToString() + "StyleSheet", JSHelper.AddStyleSheet(stylesheetUrl), true);
                    }
                }
                    
                // The flag stays unset at design time, so the designer adds the link again on each
                // render.
                if (!IsDesignTimeRender(control))
                {
                    oControl.StyleSheetReferenceAdded = true;
                }
            }
        }

        /// <summary>
        /// The empty Literal stored in ScriptContainerContent is filled by Render when the control
        /// sits inside a grid callback. This must run before Render, which reads it.
        /// </summary>
        public static void CreateClientScriptContainer(IOboutControl oboutControl)
        {
            //-- Create scripts container
            OboutDiv scriptsDiv = new OboutDiv();
            scriptsDiv.Style["display"] = "none";
            scriptsDiv.CssClass = "ob_iCallbackScript";

            oboutControl.ScriptContainerContent = new Literal();
            scriptsDiv.Controls.Add(oboutControl.ScriptContainerContent);

            oboutControl.Container.Controls.Add(scriptsDiv);
        }
        /// <summary>
        /// A control whose ScriptManager is set (Init has run) answers from its own
        /// IsDesignTimeRender. Otherwise only its ancestors, not the control itself, are checked
        /// for a Site in design mode.
        /// </summary>
        public static bool IsDesignTimeRender(System.Web.UI.Control control)
        {
            if (control is IOboutControl && (control as IOboutControl).ScriptManager != null)
            {
                return (control as IOboutControl).IsDesignTimeRender;
            }

            for (System.Web.UI.Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.Site != null && parent.Site.DesignMode) 
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the first type, walking up, whose base type's name lacks "Obout.Interface". For
        /// example, MyBox deriving from Obout.Interface.OboutTextBox, whose own base is outside
        /// that namespace, maps to OboutTextBox.
        /// </summary>
        internal static Type GetBaseInterfaceType(Type t) 
        {          
            if (t.BaseType.ToString().IndexOf("Obout.Interface") == -1)
            {
                return t;
            }
            return GetBaseInterfaceType(t.BaseType);
        }      

        /// <summary>
        /// Only ancestors are walked, so a grid itself is not "inside a grid".
        /// </summary>
        internal static bool IsInsideGrid(System.Web.UI.Control control)
        {
            for (System.Web.UI.Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (IsGridType(parent.GetType())) 
                { 
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Every Grid ancestor, not only the nearest, is asked by reflection for
        /// IsInCallbackHierarchy, and the first true answer returns. The result is unboxed to bool.
        /// </summary>
        internal static bool IsInsideGridWithCallback(System.Web.UI.Control control)
        {
            for (System.Web.UI.Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (IsGridType(parent.GetType()))
                {
                    bool isInsideGridCallback = (bool)parent.GetType().InvokeMember("IsInCallbackHierarchy", System.Reflection.BindingFlags.InvokeMethod, null, parent, new object[] { });
                    if (isInsideGridCallback)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Compares full type names while walking base types, so a subclass of Obout.Grid.Grid also
        /// counts; the walk stops at System.Object.
        /// </summary>
        internal static bool IsGridType(Type t)
        {
            if ( t.ToString() == "Obout.Grid.Grid")
            {
                return true;
            }
            if (t.ToString() == "System.Object")
            {
                return false;
            }
            return IsGridType(t.BaseType);
        }

        // returns true if the page inherits from oboutAJAXPage
        internal static bool CheckAjaxPageInheritance(System.Web.UI.Control control)
        {
            // check if the current page inherits from oboutAJAXPage
            System.Type baseType = control.Page.GetType().BaseType;
            // Starts from the base of the page's type, so the page's own type is never compared;
            // matching is by full type name.
            while (baseType != null)
            {
                if (baseType.ToString() == "DrameTec.oboutAJAXPage")
                {
                    return true;
                }

                baseType = baseType.BaseType;
            }
            return false;
        }

        internal static string GetControlType(Type type)
        {
            // Strips the namespace prefix: Obout.Interface.OboutTextBox gives "OboutTextBox",
            // while a type outside the namespace keeps its full name.
            return type.ToString().Replace("Obout.Interface.", "");
        }

        public static string GetEmbeddedImageUrl(Control control, string imageName)
        {
            // The resource name is built from the control's Obout.Interface type, so a subclass
            // finds it too, and the images come from one fixed style folder.
            Type t = GetBaseInterfaceType(control.GetType());
            return control.Page.ClientScript.GetWebResourceUrl(t, "Obout.Interface." + GetControlType(t) + ".resources.styles.black_glass.images." + imageName);
        }


        /// <summary>
        /// Each section is appended after the Container's existing children, so the call order sets
        /// the order of the rendered sections.
        /// </summary>
        internal static OboutDiv CreateSection(Control control, string cssClass)
        {
            IOboutControl oControl = control as IOboutControl;

            OboutDiv div = new OboutDiv();
            div.CssClass = cssClass;
            oControl.Container.Controls.Add(div);
            return div;
        }

        /// <summary>
        /// Gets the table of client object ids that controls of the given type have claimed on the
        /// control's page. It lives in Page.Items, so each page, and each request, has its own.
        /// </summary>
        internal static Hashtable GetAvailableClientIds(Control control, Type type)
        {
            // For example, type OboutTextBox uses the key "OboutTextBox_AvailableClientIds", so
            // each control type has its own table.
            string key = GetControlType(type) + "_AvailableClientIds";
            if (control.Page.Items[key] == null)
            {
                control.Page.Items[key] = new Hashtable();
            }
            return (Hashtable)control.Page.Items[key];
        }

        public static string GetClientObjectID(Control control)
        {
            IOboutControl oControl = control as IOboutControl;
            return GetClientObjectID(control, oControl.AvailableClientIds);
        }

        /// <summary>
        /// The first control to claim an ID keeps it; a later control with the same ID falls back
        /// to its ClientID, which is not added to the table. An empty or null ID also uses the
        /// ClientID.
        /// </summary>
        public static string GetClientObjectID(Control control, Hashtable clientIds)
        {
            string ClientObjectID = control.ID != null && !control.ID.Equals(String.Empty) ? control.ID : control.ClientID;

            if (clientIds.ContainsKey(ClientObjectID))
            {
                ClientObjectID = control.ClientID;
            }
            else
            {
                // The ID is stored before hyphens are replaced; the value is unused, only the key
                // matters.
                clientIds.Add(ClientObjectID, "1");
            }

            // change all '-' to '_', not all '-' are allowed in client ids
            ClientObjectID = ClientObjectID.Replace("-", "_");

            return ClientObjectID;
        }

        // initializes the IOboutControl properties
        public static void Init(IOboutControl oboutControl)
        {
            // Must run before AddStyleSheetReferences, RegisterClientScripts with a null helper,
            // and Render, which all use this helper.
            oboutControl.ScriptManager = new ScriptManagerHelper((Control)oboutControl);
        }
        /// <summary>
        /// The stylesheet comes first, so when there is no page header the link precedes the hidden
        /// script div in the Container.
        /// </summary>
        public static void CreateChildControls(Control control)
        {
            IOboutControl oControl = control as IOboutControl;

            OboutControlFactory.AddStyleSheetReferences(control);
            OboutControlFactory.CreateClientScriptContainer(oControl);
        }

        /// <summary>
        /// A null type falls back to the base interface type and a null helper to the control's
        /// own. Each include is registered under its name only if that name is absent, so the core
        /// scripts load once for any number of controls.
        /// </summary>
        public static void RegisterClientScripts(Control control, Type type, ScriptManagerHelper scriptManager)
        {
            if (type == null)
            {
                type = OboutControlFactory.GetBaseInterfaceType(control.GetType());
            }


            if (scriptManager == null)
            {
                IOboutControl oControl = control as IOboutControl;
                scriptManager = oControl.ScriptManager;
            }

            if (!scriptManager.IsClientScriptIncludeRegistered("OboutCore"))
            {
                // Resource names are resolved against the assembly of the given type, so the core
                // scripts must be embedded there as well.
                scriptManager.RegisterClientScriptInclude("OboutCore", control.Page.ClientScript.GetWebResourceUrl(type, "Obout.Interface.OboutCore.resources.scripts.OboutCore.min.js"));
            }

            if (!scriptManager.IsClientScriptIncludeRegistered("OboutControlFactory"))
            {
                scriptManager.RegisterClientScriptInclude("OboutControlFactory", control.Page.ClientScript.GetWebResourceUrl(type, "Obout.Interface.OboutCore.resources.scripts.OboutControlFactory.min.js"));
            }

            String controlTypeName = OboutControlFactory.GetControlType(type);
            if (!scriptManager.IsClientScriptIncludeRegistered(controlTypeName))
            {
                // For example, type OboutTextBox loads
                // Obout.Interface.OboutTextBox.resources.scripts.OboutTextBox.min.js.
                scriptManager.RegisterClientScriptInclude(controlTypeName, control.Page.ClientScript.GetWebResourceUrl(type, "Obout.Interface." + controlTypeName + ".resources.scripts." + controlTypeName + ".min.js"));
            }
        }

        /// <summary>
        /// Renders the Container, then emits or registers the client-object script.
        /// </summary>
        public static void Render(Control control, HtmlTextWriter writer)
        {
            IOboutControl oControl = control as IOboutControl;

            if (control.Page != null)
            {
                // This throws when the control is not inside a form with runat=server.
                control.Page.VerifyRenderingInServerForm(control);
            }                        

            // create child controls in design mode
            if (OboutControlFactory.IsDesignTimeRender(control) && !oControl.HasChildControlsCreated)
            {
                // At design time child controls may not exist yet, and the Container and script
                // Literal are needed below.
                oControl.ForceCreateChildControls();
            }

            OboutHtmlTextWriter rw = new OboutHtmlTextWriter(writer.InnerWriter, "");

            bool isStartup = true;
            // In a grid callback, the output of CreateClientScript(true) goes into the hidden
            // script div and no startup script is registered.
            if (OboutControlFactory.IsInsideGridWithCallback(control))
            {
                isStartup = false;
                oControl.ScriptContainerContent.Text = oControl.CreateClientScript(true);
            }

            //-- container render
            oControl.Container.RenderControl(rw);
            //-- If at runtime, render client script
            if (isStartup && !OboutControlFactory.IsDesignTimeRender(control))
            { //at run time
                // Pages deriving from DrameTec.oboutAJAXPage get the script inline right after the
                // markup. Other pages register it as startup script keyed by the control's
                // ClientID.
                if (OboutControlFactory.CheckAjaxPageInheritance(control))
                {
                    rw.Write("<script type=\"text/javascript\">" + oControl.CreateClientScript(false) + "</script>");
                }
                else
                {
                    oControl.ScriptManager.RegisterStartupScript(control.ClientID, oControl.CreateClientScript(false), true);
                }
            }
        }
    }
}
