using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Obout.Interface.HtmlControls;


namespace Obout.Interface
{
    /// <summary>
    /// Themed drop-down list: a read-only text box shows the selected item, and the items open in
    /// a list below it.
    /// </summary>
    [Designer(typeof(Obout.Interface.Design.OboutDropDownListDesigner))]
    [SupportsEventValidation]
    public class OboutDropDownList : System.Web.UI.WebControls.DropDownList, Obout.Interface.Interfaces.IOboutControl
    {
        #region Fields

        #region Global Variables

        private List<System.Web.UI.HtmlControls.HtmlLink> htmlLinksAddedToHead;     //keeps the css links added in the Head
        private string clientObjectID;               //the ID of the client control - becomes the same as the server ID
        private bool IsFocused;      //if the control is focused

        #endregion

        #region Controls

        //the container control
        private OboutDiv mainContainer;
        //the inner text box that shows the selected item
        private System.Web.UI.WebControls.TextBox textBox;
        //keeps the value of the selected item
        private System.Web.UI.WebControls.HiddenField valueContainer;
        //the container of the items
        private OboutDiv itemsContainer;
        //a container for additional server controls
        private System.Web.UI.WebControls.Literal scriptContainerContent;

        #endregion

        #region Settings

        //control's css classes
        private OboutDropDownListCssSettings cssSettings;

        //control's client events
        private OboutDropDownListClientSideEvents clientSideEvents;

        #endregion

        internal ScriptManagerHelper MyScriptManager;

        #endregion

        #region Interface implementation

        Hashtable Interfaces.IOboutControl.AvailableClientIds
        {
            get { return OboutControlFactory.GetAvailableClientIds(this, typeof(OboutDropDownList)); }
        }

        List<System.Web.UI.HtmlControls.HtmlLink> Interfaces.IOboutControl.HtmlLinksAddedToHead
        {
            get
            {
                if (htmlLinksAddedToHead == null)
                {
                    htmlLinksAddedToHead = new List<System.Web.UI.HtmlControls.HtmlLink>();
                }
                return htmlLinksAddedToHead;
            }
        }

        string Interfaces.IOboutControl.LinkToEmbeddedStyleSheet
        {
            get
            {
                return GetLinkToEmbeddedStyleSheet();
            }
        }

        bool Interfaces.IOboutControl.StyleSheetReferenceAdded
        {
            get
            {
                // The flag is scoped to the request and shared by all drop-down lists rendered in it.
                return HttpContext.Current.Items.Contains("oboutDropDownList_StyleSheetAdded");
            }
            set
            {
                if (value)
                {
                    HttpContext.Current.Items.Add("oboutDropDownList_StyleSheetAdded", true);
                }
                else
                {
                    HttpContext.Current.Items.Remove("oboutDropDownList_StyleSheetAdded");
                }
            }
        }

        bool Interfaces.IOboutControl.IsDesignTimeRender
        {
            get
            {
                return DesignMode;
            }
        }

        OboutDiv Interfaces.IOboutControl.Container
        {
            get
            {
                return mainContainer;
            }
        }

        System.Web.UI.WebControls.Literal Interfaces.IOboutControl.ScriptContainerContent
        {
            get
            {
                return scriptContainerContent;
            }
            set
            {
                scriptContainerContent = value;
            }
        }

        ScriptManagerHelper Interfaces.IOboutControl.ScriptManager
        {
            get
            {
                return MyScriptManager;
            }
            set
            {
                MyScriptManager = value;
            }
        }

        bool Interfaces.IOboutControl.HasChildControlsCreated
        {
            get
            {
                return ChildControlsCreated;
            }
        }

        void Interfaces.IOboutControl.ForceCreateChildControls()
        {
            CreateChildControls();
        }
        #endregion

        #region Constructor

        #region Client registration

        /// <summary>
        /// Registers any client side scripts that the control needs.
        /// </summary>
        /// <param name="control">Instance of the static container of the control. It should be the Page if the control is used directly in a page, or the control which has the controls as child controls.</param>
        public static void RegisterClientScripts(Control control)
        {
            ScriptManagerHelper manager = new ScriptManagerHelper(control);

            OboutControlFactory.RegisterClientScripts(control, typeof(OboutDropDownList), manager);
        }

        /// <summary>
        /// Gets the link to the embedded style sheet resource.
        /// </summary>
        /// <returns>The link to the embedded resource.</returns>
        public static string GetLinkToEmbeddedStyleSheet()
        {
            return "Obout.Interface.OboutDropDownList.resources.styles.black_glass.style.css";
        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OboutDropDownList()
            : base()
        {
            cssSettings = new OboutDropDownListCssSettings();
            clientSideEvents = new OboutDropDownListClientSideEvents();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// gets or sets the control's css settings
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("CSS Settings"),
        Description("Property used to define the CSS Settings."),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Bindable(true)]
        public OboutDropDownListCssSettings CssSettings
        {
            get { return cssSettings; }
            set { cssSettings = value; }
        }

        /// <summary>
        /// Gets or sets the control's client events.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("Client-Side Events"),
        Description("Property used to define the Client-Side Events."),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Bindable(true)]
        public OboutDropDownListClientSideEvents ClientSideEvents
        {
            get { return clientSideEvents; }
            set { clientSideEvents = value; }
        }

        /// <summary>
        /// Gets or sets the folder with the styles. Use it if you want to use skins.
        /// </summary>
        [Description("The folder containing the css stylesheet."),
        Bindable(true)]
        public string FolderStyle
        {
            get
            {
                object folderStyle = ViewState["FolderStyle"];
                if (folderStyle != null)
                {
                    return folderStyle.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                ViewState["FolderStyle"] = value;
            }
        }

        #endregion

        #region Server Side

        #region Standard ASP.NET Methods

        protected override void OnInit(EventArgs e)
        {
            OboutControlFactory.Init(this);
            base.OnInit(e);
        }

        /// <summary>
        /// Builds the top container with its sections, the read-only text box that shows the
        /// selected item, the hidden field that posts its value and the list of items. The outer
        /// control does not render itself directly.
        /// </summary>
        protected override void CreateChildControls()
        {
            mainContainer = new OboutDiv();
            mainContainer.ID = GetContainerID();
            mainContainer.CssClass = Enabled ? CssSettings.TopContainer_Normal : CssSettings.TopContainer_Disabled;
            mainContainer.Width = Width;
            mainContainer.ToolTip = ToolTip;

            OboutControlFactory.CreateSection(this, CssSettings.TopContainer_LeftSide);
            OboutDiv contentSection = OboutControlFactory.CreateSection(this, CssSettings.TopContainer_Content);
            OboutControlFactory.CreateSection(this, CssSettings.TopContainer_RightSide);

            textBox = OboutCloner.CloneDropDownListToTextBox(this);
            textBox.ID = ClientObjectID + "_Text";
            textBox.ReadOnly = true;
            textBox.CssClass = CssSettings.InputElement;
            textBox.Text = SelectedItem != null ? SelectedItem.Text : string.Empty;
            contentSection.Controls.Add(textBox);

            // The selected value is posted under the control's UniqueID, so the list's own
            // LoadPostData selects the item and raises SelectedIndexChanged.
            valueContainer = new HiddenField();
            valueContainer.ID = UniqueID;
            valueContainer.Value = SelectedItem != null ? SelectedItem.Value : string.Empty;
            mainContainer.Controls.Add(valueContainer);

            itemsContainer = OboutControlFactory.CreateSection(this, CssSettings.ItemsContainer);
            itemsContainer.ID = ClientObjectID + "_Items";
            OboutUl itemsList = new OboutUl();
            foreach (ListItem item in Items)
            {
                OboutLi listItem = new OboutLi();
                listItem.Attributes["data-value"] = item.Value;
                if (item.Selected)
                {
                    listItem.CssClass = "ob_iDdlICS";
                }
                Literal itemText = new Literal();
                itemText.Text = OboutEncoder.HtmlEncode(item.Text);
                listItem.Controls.Add(itemText);
                itemsList.Controls.Add(listItem);
            }
            itemsContainer.Controls.Add(itemsList);

            OboutControlFactory.CreateChildControls(this);

            if (OboutControlFactory.IsDesignTimeRender(this))
            {
                mainContainer.Style["float"] = "left";
            }

            base.CreateChildControls();
        }

        #endregion

        #region Client JavaScript

        /// <summary>
        /// Creates the client script for the control or the client script object
        /// depending on the createOnlyClientObject parameter.
        /// </summary>
        /// <param name="createOnlyClientObject">true, if the script need only create the client object;
        /// false, if the script will also wait for the client scripts and create the client object</param>
        /// <returns>The client script to be rendered inside the page.</returns>
        string Interfaces.IOboutControl.CreateClientScript(bool createOnlyClientObject)
        {
            StringBuilder clientScript = new StringBuilder();

            clientScript.Append(" if(typeof(" + ClientObjectID + ")!='undefined'){if(typeof(" + ClientObjectID + ".destruct)=='function'){" + ClientObjectID + ".destruct();}}");
            if (!createOnlyClientObject)
            {
                clientScript.Append("var " + ClientObjectID + ";");

                clientScript.Append("function initDropDownList__" + ClientObjectID + "(attempts){ ");
                clientScript.Append("if(typeof(oboutDropDownListJSLoaded) == \"undefined\" || typeof(Obout.Interface.OboutDropDownList) == \"undefined\") {if(attempts<30){window.setTimeout(\"initDropDownList__" + ClientObjectID + "(\" + (attempts+1) + \")\", 500);}else{alert(\"There was a problem referencing obout DropDownList javascript files.  Please contact support@vendor.example for support.\");}return;}");
                clientScript.Append("try{");
            }
            // The argument order must match the client-side OboutDropDownList constructor.
            clientScript.Append(ClientObjectID + " = new Obout.Interface.OboutDropDownList(");

            clientScript.Append("\"" + ClientObjectID + "\",");
            clientScript.Append("\"" + mainContainer.ClientID + "\",");
            clientScript.Append("\"" + textBox.ClientID + "\",");
            clientScript.Append("\"" + valueContainer.ClientID + "\",");
            clientScript.Append("\"" + itemsContainer.ClientID + "\",");
            clientScript.Append(Enabled.ToString().ToLower() + ",");
            clientScript.Append(IsFocused.ToString().ToLower() + ",");
            // The handler is written unquoted, as the other controls' client events are.
            clientScript.Append((string.IsNullOrEmpty(ClientSideEvents.OnSelectedIndexChanged) ? "null" : ClientSideEvents.OnSelectedIndexChanged) + ",");
            clientScript.Append(CssSettings.SerializeToJSON() + ",");
            // The script that posts the page back when an item is chosen, or an empty string.
            clientScript.Append("\"" + (AutoPostBack ? Page.ClientScript.GetPostBackEventReference(this, string.Empty) : string.Empty) + "\",");
            clientScript.Append(createOnlyClientObject.ToString().ToLower());

            clientScript.Append(");");

            if (!createOnlyClientObject)
            {
                clientScript.Append("}catch(e){alert(\"There was an error initializing obout DropDownList with ID " + ClientObjectID + ".\\n\\n\" + e.message + \"\\n\\nPlease contact support@vendor.example for help.\");}}");
                clientScript.Append(" initDropDownList__" + ClientObjectID + "(0); ");
            }

            return clientScript.ToString();
        }

        #endregion

        #region Events

        /// <summary>
        /// Sets the focus on the control.
        /// </summary>
        public override void Focus()
        {
            IsFocused = true;
            base.Focus();
        }

        #endregion

        #endregion

        #region Protected Methods

        protected override void OnPreRender(EventArgs e)
        {
            OboutControlFactory.RegisterClientScripts(this, null, null);
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureChildControls();
            // The base Render, which registers the items for event validation, does not run.
            if (Page != null)
            {
                foreach (ListItem item in Items)
                {
                    Page.ClientScript.RegisterForEventValidation(UniqueID, item.Value);
                }
            }
            OboutControlFactory.Render(this, writer);
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets or sets the client object ID.
        /// </summary>
        protected string ClientObjectID
        {
            get
            {
                if (string.IsNullOrEmpty(clientObjectID))
                {
                    clientObjectID = OboutControlFactory.GetClientObjectID(this);
                }
                return clientObjectID;
            }
            set
            {
                clientObjectID = value;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets the container ID.
        /// </summary>
        protected virtual string GetContainerID()
        {
            // For example, ClientObjectID "ddl1" gives "ob_iDdlddl1Container".
            return "ob_iDdl" + ClientObjectID + "Container";
        }

        #endregion
    }
}
