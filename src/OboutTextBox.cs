using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Obout.Interface
{
    /// <summary>
    /// Themed text box, single-line or multi-line.
    /// </summary>
    [Designer(typeof(Obout.Interface.Design.OboutTextBoxDesigner))]
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class OboutTextBox : System.Web.UI.WebControls.TextBox, Obout.Interface.Interfaces.IOboutControl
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
        //the inner text box
        private System.Web.UI.WebControls.TextBox textBox;
        //a container for additional server controls
        private System.Web.UI.WebControls.Literal scriptContainerContent;

        #endregion

        #region Settings

        //control's css classes
        private OboutTextBoxCssSettings cssSettings;

        #endregion

        internal ScriptManagerHelper MyScriptManager;

        #endregion

        #region Interface implementation

        Hashtable Interfaces.IOboutControl.AvailableClientIds
        {
            get { return OboutControlFactory.GetAvailableClientIds(this, typeof(OboutTextBox)); }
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
                // The flag is scoped to the request and shared by all text boxes rendered in it.
                return HttpContext.Current.Items.Contains("oboutTextBox_StyleSheetAdded");
            }
            set
            {
                if (value)
                {
                    HttpContext.Current.Items.Add("oboutTextBox_StyleSheetAdded", true);
                }
                else
                {
                    HttpContext.Current.Items.Remove("oboutTextBox_StyleSheetAdded");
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

            OboutControlFactory.RegisterClientScripts(control, typeof(OboutTextBox), manager);
        }

        /// <summary>
        /// Gets the link to the embedded style sheet resource.
        /// </summary>
        /// <returns>The link to the embedded resource.</returns>
        public static string GetLinkToEmbeddedStyleSheet()
        {
            return "Obout.Interface.OboutTextBox.resources.styles.black_glass.style.css";
        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OboutTextBox()
            : base()
        {
            cssSettings = new OboutTextBoxCssSettings();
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
        public OboutTextBoxCssSettings CssSettings
        {
            get { return cssSettings; }
            set { cssSettings = value; }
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
        /// Builds the container div and places an inner copy of this text box inside it. The outer
        /// control does not render itself directly.
        /// </summary>
        protected override void CreateChildControls()
        {
            bool isMultiLine = TextMode == TextBoxMode.MultiLine;

            mainContainer = new OboutDiv();
            mainContainer.ID = GetContainerID();
            if (isMultiLine)
            {
                mainContainer.CssClass = Enabled ? CssSettings.Container_MultiLine_Normal : CssSettings.Container_MultiLine_Disabled;
            }
            else
            {
                mainContainer.CssClass = Enabled ? CssSettings.Container_Normal : CssSettings.Container_Disabled;
            }
            mainContainer.Width = Width;
            mainContainer.ToolTip = ToolTip;

            textBox = OboutCloner.CloneTextBox(this);
            // The inner text box takes the outer control's UniqueID, so the posted text comes
            // back to this control.
            textBox.ID = GetTextBoxID();
            textBox.CssClass = CssSettings.InputElement;

            // The inner text box is not in the page's tree, so the postback script is attached
            // here, as the check box does.
            if (AutoPostBack)
            {
                ClientScriptManager objScript = Page.ClientScript;
                PostBackOptions options = new PostBackOptions(textBox);
                options.ValidationGroup = this.ValidationGroup;
                options.PerformValidation = this.CausesValidation;
                options.TrackFocus = false;
                textBox.Attributes["onchange"] = objScript.GetPostBackEventReference(options);
            }

            mainContainer.Controls.Add(textBox);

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

                clientScript.Append("function initTextBox__" + ClientObjectID + "(attempts){ ");
                clientScript.Append("if(typeof(oboutTextBoxJSLoaded) == \"undefined\" || typeof(Obout.Interface.OboutTextBox) == \"undefined\") {if(attempts<30){window.setTimeout(\"initTextBox__" + ClientObjectID + "(\" + (attempts+1) + \")\", 500);}else{alert(\"There was a problem referencing obout TextBox javascript files.  Please contact support@vendor.example for support.\");}return;}");
                clientScript.Append("try{");
            }
            // The argument order must match the client-side OboutTextBox constructor.
            clientScript.Append(ClientObjectID + " = new Obout.Interface.OboutTextBox(");

            clientScript.Append("\"" + ClientObjectID + "\",");
            clientScript.Append("\"" + mainContainer.ClientID + "\",");
            clientScript.Append("\"" + textBox.ClientID + "\",");
            clientScript.Append(Enabled.ToString().ToLower() + ",");
            clientScript.Append(IsFocused.ToString().ToLower() + ",");
            clientScript.Append(CssSettings.SerializeToJSON(TextMode == TextBoxMode.MultiLine) + ",");
            clientScript.Append(createOnlyClientObject.ToString().ToLower());

            clientScript.Append(");");

            if (!createOnlyClientObject)
            {
                clientScript.Append("}catch(e){alert(\"There was an error initializing obout TextBox with ID " + ClientObjectID + ".\\n\\n\" + e.message + \"\\n\\nPlease contact support@vendor.example for help.\");}}");
                clientScript.Append(" initTextBox__" + ClientObjectID + "(0); ");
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
            // For example, ClientObjectID "txt1" gives "ob_iTtxt1Container".
            return "ob_iT" + ClientObjectID + "Container";
        }

        /// <summary>
        /// Gets the text box ID.
        /// </summary>
        protected virtual string GetTextBoxID()
        {
            return UniqueID;
        }

        #endregion
    }
}
