using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Obout.Interface
{
    /// <summary>
    /// Check box control with a partially checked state.
    /// </summary>
    public class OboutCheckBox : System.Web.UI.WebControls.CheckBox, Obout.Interface.Interfaces.IOboutControl, IPostBackDataHandler, IPostBackEventHandler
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
        //the inner check box
        private System.Web.UI.WebControls.CheckBox checkBox;
        //keeps the state of the check box
        private System.Web.UI.WebControls.HiddenField stateContainer;
        //a container for additional server controls
        private System.Web.UI.WebControls.Literal scriptContainerContent;

        #endregion

        #region Settings

        //control's css classes
        private OboutCheckBoxCssSettings cssSettings;

        //control's client events
        private OboutCheckBoxClientSideEvents clientSideEvents;

        #endregion

        internal ScriptManagerHelper MyScriptManager;

        #endregion

        #region Interface implementation

        Hashtable Interfaces.IOboutControl.AvailableClientIds
        {
            get { return OboutControlFactory.GetAvailableClientIds(this, typeof(OboutCheckBox)); }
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
                // The flag is scoped to the request and shared by all check boxes rendered in it.
                return HttpContext.Current.Items.Contains("oboutCheckBox_StyleSheetAdded");
            }
            set
            {
                if (value)
                {
                    // Items.Add throws if the key already exists, so set this to true only while
                    // the getter is false.
                    HttpContext.Current.Items.Add("oboutCheckBox_StyleSheetAdded", true);
                }
                else
                {
                    HttpContext.Current.Items.Remove("oboutCheckBox_StyleSheetAdded");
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
        /// <summary>
        /// This calls CreateChildControls directly, so each call rebuilds the container, the inner
        /// check box and the hidden state field.
        /// </summary>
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

            // Core, then the factory, then the check box script are registered in that order. Each
            // include is guarded, so it is added once per page however many check boxes there are.
            if (!manager.IsClientScriptIncludeRegistered("OboutCore"))
            {
                manager.RegisterClientScriptInclude("OboutCore", control.Page.ClientScript.GetWebResourceUrl(typeof(OboutCheckBox), "Obout.Interface.OboutCore.resources.scripts.OboutCore.min.js"));
            }
            if (!manager.IsClientScriptIncludeRegistered("OboutControlFactory"))
            {
                manager.RegisterClientScriptInclude("OboutControlFactory", control.Page.ClientScript.GetWebResourceUrl(typeof(OboutCheckBox), "Obout.Interface.OboutCore.resources.scripts.OboutControlFactory.min.js"));
            }
            if (!manager.IsClientScriptIncludeRegistered("OboutCheckBox"))
            {
                manager.RegisterClientScriptInclude("OboutCheckBox", control.Page.ClientScript.GetWebResourceUrl(typeof(OboutCheckBox), "Obout.Interface.OboutCheckBox.resources.scripts.OboutCheckBox.min.js"));
            }
        }

        /// <summary>
        /// Gets the link to the embedded style sheet resource.
        /// </summary>
        /// <returns>The link to the embedded resource.</returns>
        public static string GetLinkToEmbeddedStyleSheet()
        {
            return "Obout.Interface.OboutCheckBox.resources.styles.black_glass.style.css";
        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OboutCheckBox()
            : base()
        {
            cssSettings = new OboutCheckBoxCssSettings();
            clientSideEvents = new OboutCheckBoxClientSideEvents();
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
        public OboutCheckBoxCssSettings CssSettings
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
        public OboutCheckBoxClientSideEvents ClientSideEvents
        {
            get { return clientSideEvents; }
            set { clientSideEvents = value; }
        }

        /// <summary>
        /// Gets or sets the list of controls that will be disabled when the control is checked.
        /// </summary>
        [Description("Gets or sets a value indicating the list of controls that will be disabled when the control is checked."),
        Bindable(true)]
        public string ControlsToDisable
        {
            get
            {
                // An unset value reads as an empty string, and it is passed to the client object
                // inside quotes.
                object controlsToDisable = ViewState["ControlsToDisable"];
                if (controlsToDisable != null)
                {
                    return controlsToDisable.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                ViewState["ControlsToDisable"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the list of controls that will be enabled when the control is checked.
        /// </summary>
        [Description("Gets or sets a value indicating the list of controls that will be enabled when the control is checked."),
        Bindable(true)]
        public string ControlsToEnable
        {
            get
            {
                object controlsToEnable = ViewState["ControlsToEnable"];
                if (controlsToEnable != null)
                {
                    return controlsToEnable.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                ViewState["ControlsToEnable"] = value;
            }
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

        /// <summary>
        /// Gets or sets the ID of the parent check box.
        /// </summary>
        [Description("The ID of the parent check box."),
        Bindable(true)]
        public string ParentCheckBoxID
        {
            get
            {
                object parentCheckBoxID = ViewState["ParentCheckBoxID"];
                if (parentCheckBoxID != null)
                {
                    return parentCheckBoxID.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                ViewState["ParentCheckBoxID"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the state of the check box.
        /// </summary>
        [Description("Gets or sets a value indicating the state of the check box."),
        Bindable(true)]
        public OboutCheckBoxState State
        {
            get
            {
                object state = ViewState["State"];
                if (state != null)
                {
                    // The stored value is cast straight back to the enum, and the default is
                    // Unchecked.
                    return (OboutCheckBoxState)state;
                }
                else
                {
                    return OboutCheckBoxState.Unchecked;
                }
            }
            set
            {
                ViewState["State"] = value;
                // Only Checked maps to Checked = true. Unchecked and PartiallyChecked both clear
                // it, so Checked alone cannot tell them apart.
                if (value == OboutCheckBoxState.Checked)
                {
                    Checked = true;
                }
                else if (value == OboutCheckBoxState.Unchecked || value == OboutCheckBoxState.PartiallyChecked)
                {
                    Checked = false;
                }
            }
        }

        #endregion

        #region Server Side

        #region Standard ASP.NET Methods

        protected override void OnInit(EventArgs e)
        {
            // A script helper is created for this control before the base OnInit runs.
            MyScriptManager = new ScriptManagerHelper(this);
            base.OnInit(e);
        }

        /// <summary>
        /// Creates a section inside the container.
        /// </summary>
        internal virtual OboutDiv CreateSection(string cssClass)
        {
            // The section is appended to mainContainer, so this must run after the container
            // exists. The call order decides the order of the sections.
            OboutDiv section = new OboutDiv();
            section.CssClass = cssClass;
            mainContainer.Controls.Add(section);
            return section;
        }

        protected override void CreateChildControls()
        {
            mainContainer = new OboutDiv();
            mainContainer.ID = GetContainerID();

            // Cloning happens before the ID, CssClass and Text are overridden below, so those
            // overrides replace the copied values.
            checkBox = OboutCloner.CloneCheckBox(this);
            checkBox.ID = GetCheckBoxID();

            mainContainer.Width = Width;
            mainContainer.CssClass = Enabled ? CssSettings.Container_UncheckedNormal : CssSettings.Container_UncheckedDisabled;
            mainContainer.ToolTip = ToolTip;

            OboutDiv checkSection = CreateSection("ob_iCChk");
            OboutDiv textSection = CreateSection("ob_iCTxt");

            Literal textLiteral = new Literal();
            textLiteral.Text = Text;
            textSection.Controls.Add(textLiteral);

            checkBox.CssClass = "ob_iCChkEl";
            // The text is cleared because it is rendered in textSection, which keeps the label
            // from appearing twice.
            checkBox.Text = "";

            // The postback script is attached only with AutoPostBack. Otherwise the copied onclick
            // attribute stays as it is.
            if (AutoPostBack)
            {
                ClientScriptManager objScript = Page.ClientScript;
                PostBackOptions options = new PostBackOptions(checkBox);
                options.ValidationGroup = this.ValidationGroup;
                options.PerformValidation = this.CausesValidation;
                options.TrackFocus = false;
                checkBox.Attributes["onclick"] = objScript.GetPostBackEventReference(options);
            }

            mainContainer.Controls.Add(checkBox);

            stateContainer = new HiddenField();
            mainContainer.Controls.Add(stateContainer);
            // The container is rendered outside the control tree, so the field posts under this ID
            // as it is. UniqueID keeps it apart in each row of a repeater, and LoadPostData finds it
            // by this exact key.
            stateContainer.ID = UniqueID + "StateCont";
            // Stores the numeric enum value so the client and the postback share a single state.
            stateContainer.Value = ((int)State).ToString();

            // At design time with no skin folder, the check section shows the embedded image.
            if (OboutControlFactory.IsDesignTimeRender(this) && string.IsNullOrEmpty(FolderStyle))
            {
                checkSection.Style["background-image"] = OboutControlFactory.GetEmbeddedImageUrl(this, "CheckBox.png");
            }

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
            // Destroys any earlier client object, then creates a new one. When
            // createOnlyClientObject is false, creation waits up to 30 × 500 ms, about 15 seconds,
            // for the scripts.
            StringBuilder clientScript = new StringBuilder();

            clientScript.Append(" if(typeof(" + ClientObjectID + ")!='undefined'){if(typeof(" + ClientObjectID + ".destruct)=='function'){" + ClientObjectID + ".destruct();}}");
            if (!createOnlyClientObject)
            {
                clientScript.Append("var " + ClientObjectID + ";");

                clientScript.Append("function initCheckBox__" + ClientObjectID + "(attempts){ ");
                clientScript.Append("if(typeof(oboutCheckBoxJSLoaded) == \"undefined\" || typeof(Obout.Interface.OboutCheckBox) == \"undefined\") {if(attempts<30){window.setTimeout(\"initCheckBox__" + ClientObjectID + "(\" + (attempts+1) + \")\", 500);}else{alert(\"There was a problem referencing obout CheckBox javascript files.  Please contact support@vendor.example for support.\");}return;}");
                clientScript.Append("try{");
            }
            // The argument order must match the client-side OboutCheckBox constructor.
            clientScript.Append(ClientObjectID + " = new Obout.Interface.OboutCheckBox(");

            clientScript.Append("\"" + ClientObjectID + "\",");
            clientScript.Append("\"" + ParentCheckBoxID + "\",");
            clientScript.Append("\"" + mainContainer.ClientID + "\",");
            clientScript.Append("\"" + checkBox.ClientID + "\",");
            clientScript.Append(Enabled.ToString().ToLower() + ",");
            clientScript.Append(IsFocused.ToString().ToLower() + ",");
            // Client events are serialised before the CSS settings, in the order the constructor
            // expects.
            clientScript.Append(ClientSideEvents.SerializeToJSON() + ",");
            clientScript.Append(CssSettings.SerializeToJSON() + ",");
            clientScript.Append("\"" + ControlsToEnable + "\",");
            clientScript.Append("\"" + ControlsToDisable + "\",");
            clientScript.Append(createOnlyClientObject.ToString().ToLower());

            clientScript.Append(");");

            if (!createOnlyClientObject)
            {
                clientScript.Append("}catch(e){alert(\"There was an error initializing obout CheckBox with ID " + ClientObjectID + ".\\n\\n\" + e.message + \"\\n\\nPlease contact support@vendor.example for help.\");}}");
                clientScript.Append(" initCheckBox__" + ClientObjectID + "(0); ");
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

        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            // If no posted key matches, the state falls back to "1".
            string stateValue = "1";

            for (int i = 0; i < postCollection.Count; i++)
            {
                string key = postCollection.GetKey(i);
                // Only this control's own state field matches, not one whose ID ends with this ID.
                if (!string.IsNullOrEmpty(key) && key == UniqueID + "StateCont")
                {
                    stateValue = postCollection.Get(i);
                }
            }

            int state = 1;
            // TryParse sets state to 0 on failure, overwriting the initial 1.
            int.TryParse(stateValue, out state);

            // The State setter overwrites Checked, so the current value is saved and restored. The
            // base call then sets Checked from the posted check box.
            bool isChecked = Checked;
            State = (OboutCheckBoxState)state;
            Checked = isChecked;

            return base.LoadPostData(postDataKey, postCollection);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
        }

        protected override void RaisePostDataChangedEvent()
        {
            base.RaisePostDataChangedEvent();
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
            // The children must exist before the factory renders mainContainer.
            EnsureChildControls();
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
            // For example, ClientObjectID "chk1" gives "ob_iCchk1Container".
            return "ob_iC" + ClientObjectID + "Container";
        }

        /// <summary>
        /// Gets the check box ID.
        /// </summary>
        protected virtual string GetCheckBoxID()
        {
            return UniqueID;
        }

        #endregion
    }
}
