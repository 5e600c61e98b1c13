/*
 * Renders a button as a tree of div sections that wraps a cloned standard Button and emits the
 * script that builds its browser-side object. OboutCloner supplies the copies of standard
 * controls. CreateChildControls builds the tree and stores the outer div in mainContainer.
 * CreateClientScript reads mainContainer's ClientID, so it needs CreateChildControls to have run
 * first. Render calls EnsureChildControls before handing off to OboutControlFactory, and Focus
 * sets the IsFocused flag that the script later sends to the client.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Obout.Interface
{
    /// <summary>
    /// Summary description for OboutButton.
    /// </summary>
    [Designer(typeof(Obout.Interface.Design.OboutTextBoxDesigner))]
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class OboutButton : System.Web.UI.WebControls.Button, Obout.Interface.Interfaces.IOboutControl, System.Web.UI.WebControls.IButtonControl
    {
        #region Fields

        #region Global Variables

        /// <summary>
        /// Created on first read through the HtmlLinksAddedToHead interface getter, so it stays
        /// null until something asks for it.
        /// </summary>
        private List<System.Web.UI.HtmlControls.HtmlLink> htmlLinksAddedToHead;     //keeps the css links added in the Head
        /// <summary>
        /// Cached by ClientObjectID; a null or empty value makes the next read ask
        /// OboutControlFactory again.
        /// </summary>
        private string clientObjectID;               //the ID of the client control - becomes the same as the server ID
        /// <summary>
        /// Only Focus sets this, and nothing here clears it. CreateClientScript writes it into the
        /// client constructor call as the literal true or false.
        /// </summary>
        private bool IsFocused;      //if the control is focused

        #endregion

        #region Controls

        //the container control
        private OboutDiv mainContainer;
        //a container for additional server controls
        private System.Web.UI.WebControls.Literal scriptContainerContent;

        #endregion

        #region Settings

        //control's css classes
        private OboutButtonCssSettings cssSettings;

        //control's client events
        private OboutButtonClientSideEvents clientSideEvents;

        #endregion

        /// <summary>
        /// Read and written through the IOboutControl.ScriptManager property; this class assigns it
        /// nowhere else.
        /// </summary>
        internal ScriptManagerHelper MyScriptManager;

        #endregion

        #region Interface implementation

        /// <summary>
        /// Asks the factory on every read and does not cache the table.
        /// </summary>
        Hashtable Interfaces.IOboutControl.AvailableClientIds
        {
            get { return OboutControlFactory.GetAvailableClientIds(this, typeof(OboutButton)); }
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

        /// <summary>
        /// The flag lives in HttpContext.Current.Items under a key fixed for this type, so every
        /// OboutButton handled in the same request shares it. It needs a current HTTP context.
        /// </summary>
        bool Interfaces.IOboutControl.StyleSheetReferenceAdded
        {
            get
            {
                return HttpContext.Current.Items.Contains("oboutButton_StyleSheetAdded");
            }
            // Add throws if the key is already present, so setting true works only while the
            // getter returns false. Setting false removes the key, and nothing happens if it is
            // absent.
            set
            {
                if (value)
                {
                    HttpContext.Current.Items.Add("oboutButton_StyleSheetAdded", true);
                }
                else
                {
                    HttpContext.Current.Items.Remove("oboutButton_StyleSheetAdded");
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

        /// <summary>
        /// Null until CreateChildControls runs; each later run replaces it with a new div.
        /// </summary>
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
        /// This calls CreateChildControls directly, not through EnsureChildControls. It runs
        /// whatever ChildControlsCreated says and does not set that flag, so each call builds a new
        /// tree and Render's EnsureChildControls can build it again.
        /// </summary>
        void Interfaces.IOboutControl.ForceCreateChildControls()
        {
            CreateChildControls();
        }
        #endregion

        #region Constructor

        #region Client registration

        /// <summary>
        /// Registers any client side scripts and css links that the control needs.
        /// </summary>
        /// <param name="control">Instance of the static container of the control. It should be the Page if the control is used directly in a page, or the control which has the controls as child controls.</param>
        public static void RegisterClientScripts(Control control)
        {
            // The static entry point builds its own helper from the given container and passes it,
            // with this type, to the factory's registration.
            ScriptManagerHelper manager = new ScriptManagerHelper(control);

            OboutControlFactory.RegisterClientScripts(control, typeof(OboutButton), manager);
        }

        /// <summary>
        /// Gets the link to the embedded style sheet resource.
        /// </summary>
        /// <returns>The link to the embedded resource.</returns>
        public static string GetLinkToEmbeddedStyleSheet()
        {
            // This is a manifest resource name, not a URL, and it is the same fixed string
            // whatever FolderStyle holds.
            return "Obout.Interface.OboutButton.resources.styles.black_glass.style.css";
        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OboutButton()
            : base()
        {
            // Creating both settings objects here means CssSettings is non-null when
            // CreateChildControls reads it, unless a caller later assigns null through the setter.
            cssSettings = new OboutButtonCssSettings();
            clientSideEvents = new OboutButtonClientSideEvents();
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
        public OboutButtonCssSettings CssSettings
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
        public OboutButtonClientSideEvents ClientSideEvents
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
                // An unset value reads back as an empty string. CreateChildControls treats that as
                // "no skin folder" when it picks design-time images.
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
            // The factory's Init runs before the base OnInit raises the Init event.
            OboutControlFactory.Init(this);
            base.OnInit(e);
        }

        protected override void CreateChildControls()
        {
            mainContainer = new OboutDiv();
            // The container's class reflects Enabled at the time the tree is built. A change to
            // Enabled after that shows up only if the tree is built again.
            mainContainer.CssClass = Enabled ? CssSettings.Container_Normal : CssSettings.Container_Disabled;
            mainContainer.Width = Width;
            // Derived from ClientObjectID. For example, a client object ID of btn1 gives the
            // container ID ob_iBbtn1Container.
            mainContainer.ID = GetContainerID();
            mainContainer.ToolTip = ToolTip;

            OboutDiv imgBackgroundLeft = OboutControlFactory.CreateSection(this, "ob_iBL");
            OboutDiv imgBackgroundRight = OboutControlFactory.CreateSection(this, "ob_iBR");
            OboutDiv bodyContainer = OboutControlFactory.CreateSection(this, "ob_iBC");

            OboutDiv blockText = new OboutDiv();

            Literal myLabel = new Literal();
            myLabel.Text = Text;

            // The clone gets text, validation, command and postback settings plus every attribute.
            // It has no ID and none of this control's server-side Click or Command handlers.
            System.Web.UI.WebControls.Button btnButton = OboutCloner.CloneButton(this);

            // This is the same value GetButtonID returns, so the inner button carries the outer
            // control's UniqueID as its ID.
            btnButton.ID = UniqueID;

            ClientScriptManager objScript = Page.ClientScript;
            PostBackOptions options = new PostBackOptions(btnButton);
            // A non-empty PostBackUrl makes the generated reference post to that page instead of
            // the current one.
            options.ActionUrl = this.PostBackUrl;
            options.ValidationGroup = this.ValidationGroup;
            options.PerformValidation = this.CausesValidation;
            // When UseSubmitBehavior is true, ClientSubmit is false and the browser's own submit
            // posts the form. When it is false, the generated script submits the form itself.
            options.ClientSubmit = !this.UseSubmitBehavior;
            options.TrackFocus = false;
            // This overwrites any onclick attribute the cloner copied from this control's
            // Attributes. The postback reference wins over a hand-set onclick attribute;
            // OnClientClick is a separate property and was copied on its own.
            btnButton.Attributes["onclick"] = objScript.GetPostBackEventReference(options);

            // The text literal goes into bodyContainer before the inner button, so it renders
            // ahead of the button in the markup.
            blockText.Controls.Add(myLabel);
            bodyContainer.Controls.Add(blockText);
            bodyContainer.Controls.Add(btnButton);

            OboutDiv imgBackgroundMiddle = OboutControlFactory.CreateSection(this, "ob_iBOv");

            OboutControlFactory.CreateChildControls(this);

            // Design-time only: floating the container left keeps the designer surface from
            // stretching it across the full width.
            if (OboutControlFactory.IsDesignTimeRender(this))
            {
                mainContainer.Style["float"] = "left";

                // With no skin folder set, all three background sections get the same embedded
                // image so the designer has something to show.
                if (string.IsNullOrEmpty(FolderStyle))
                {
                    imgBackgroundLeft.Style["background-image"] = OboutControlFactory.GetEmbeddedImageUrl(this, "button.png");
                    imgBackgroundRight.Style["background-image"] = OboutControlFactory.GetEmbeddedImageUrl(this, "button.png");
                    bodyContainer.Style["background-image"] = OboutControlFactory.GetEmbeddedImageUrl(this, "button.png");
                }
            }

            // The base Button adds no children of its own; this call just completes the standard
            // override chain.
            base.CreateChildControls();
        }

        #endregion

        #region Client JavaScript

        /// <summary>
        /// Creates the client script for the control or the client script object
        /// depending on the fullClientObject parameter.
        /// </summary>
        /// <param name="createOnlyClientObject">true, if the script need only create the client object
        /// that will be attached to the already existing html elements or the initially rendered
        /// html elements are not required; false, if the script will create the html elements and
        /// create the client object</param>
        /// <returns>The client script to be rendered inside the page.</returns>
        string Interfaces.IOboutControl.CreateClientScript(bool createOnlyClientObject)
        {
            // This reads mainContainer.ClientID, so mainContainer must already be built; if
            // CreateChildControls has not run, this throws NullReferenceException.
            StringBuilder clientScript = new StringBuilder();

            // If a global with this client ID already exists and has a destruct function, the
            // generated script calls it first, so a re-render does not leave the old client object
            // attached.
            clientScript.Append(" if(typeof(" + ClientObjectID + ")!='undefined'){if(typeof(" + ClientObjectID + ".destruct)=='function'){" + ClientObjectID + ".destruct();}}");
            if (!createOnlyClientObject)
            {
                // The object is a page-level global named after ClientObjectID, so two controls
                // with the same client ID would overwrite each other's object.
                clientScript.Append("var " + ClientObjectID + ";");

                clientScript.Append("function initButton__" + ClientObjectID + "(attempts){ ");
                // This waits for the client library by checking that both its loaded flag and its
                // constructor exist. Each failed check retries 500 ms later. A call with attempts
                // 29 still reschedules (29 < 30), and the call with 30 gives up and shows an
                // alert, so the script waits about 15 seconds over 30 retries.
                clientScript.Append("if(typeof(oboutButtonJSLoaded) == \"undefined\" || typeof(Obout.Interface.OboutButton) == \"undefined\") {if(attempts<30){window.setTimeout(\"initButton__" + ClientObjectID + "(\" + (attempts+1) + \")\", 500);}else{alert(\"There was a problem referencing obout Button javascript files.  Please contact support@vendor.example for support.\");}return;}");
                clientScript.Append("try{");
            }
            // Constructor arguments in order: client ID, container client ID, width text, enabled,
            // focused, CSS settings as JSON, and the create-only flag. The client constructor
            // depends on this order.
            clientScript.Append(ClientObjectID + " = new Obout.Interface.OboutButton(");

            clientScript.Append("\"" + ClientObjectID + "\",");
            clientScript.Append("\"" + mainContainer.ClientID + "\",");
            clientScript.Append("\"" + Width.ToString() + "\",");
            // Boolean.ToString yields True or False; lowercasing turns them into valid JavaScript
            // literals.
            clientScript.Append(Enabled.ToString().ToLower() + ",");
            clientScript.Append(IsFocused.ToString().ToLower() + ",");
            clientScript.Append(CssSettings.SerializeToJSON() + ",");
            clientScript.Append(createOnlyClientObject.ToString().ToLower());

            clientScript.Append(");");

            // This closes the try block and the init function opened above, then starts polling
            // with attempts set to 0. When createOnlyClientObject is true, none of this is emitted
            // and the constructor runs at once.
            if (!createOnlyClientObject)
            {
                clientScript.Append("}catch(e){alert(\"There was an error initializing obout Button with ID " + ClientObjectID + ".\\n\\n\" + e.message + \"\\n\\nPlease contact support@vendor.example for help.\");}}");
                clientScript.Append(" initButton__" + ClientObjectID + "(0); ");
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
            // The flag must be set before CreateClientScript runs, or the client object is created
            // without focus.
            IsFocused = true;
            base.Focus();
        }

        #endregion

        #endregion

        #region Protected Methods

        protected override void OnPreRender(EventArgs e)
        {
            // Here the factory gets null for the type and the manager, unlike the static
            // RegisterClientScripts, which passes both.
            OboutControlFactory.RegisterClientScripts(this, null, null);
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // EnsureChildControls guarantees mainContainer exists before the factory renders. Base
            // Button rendering is not called, so the standard input markup comes only from the
            // cloned inner button.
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
                // Computed lazily and cached. Assigning null or empty through the setter makes the
                // next read ask the factory again.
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
            // The ob_iB prefix plus the client object ID keeps container IDs distinct per control,
            // as long as the client object IDs differ.
            return "ob_iB" + ClientObjectID + "Container";
        }

        /// <summary>
        /// Gets the button ID.
        /// </summary>
        protected virtual string GetButtonID()
        {
            return UniqueID;
        }

        #endregion
    }

    /// <summary>
    /// Creates copies of standard web controls.
    /// </summary>
    internal class OboutCloner
    {
        /// <summary>
        /// The copy is a new Button with no ID, Width or event handlers. Scalar properties are
        /// copied first, then each attribute key is enumerated and its value copied onto the
        /// result.
        /// </summary>
        internal static System.Web.UI.WebControls.Button CloneButton(System.Web.UI.WebControls.Button button)
        {
            System.Web.UI.WebControls.Button result = new System.Web.UI.WebControls.Button();

            result.AccessKey = button.AccessKey;
            result.CausesValidation = button.CausesValidation;
            result.CssClass = button.CssClass;
            result.Enabled = button.Enabled;
            result.EnableTheming = button.EnableTheming;
            result.EnableViewState = button.EnableViewState;
            result.SkinID = button.SkinID;
            result.TabIndex = button.TabIndex;
            // Copying TemplateControl lets the clone resolve template-relative paths and skins
            // against the same page or user control as the source.
            result.TemplateControl = button.TemplateControl;
            result.Text = button.Text;
            result.ToolTip = button.ToolTip;
            result.ValidationGroup = button.ValidationGroup;
            result.Visible = button.Visible;
            
            result.CommandName = button.CommandName;
            result.CommandArgument = button.CommandArgument;
            result.UseSubmitBehavior = button.UseSubmitBehavior;
            result.PostBackUrl = button.PostBackUrl;
            result.OnClientClick = button.OnClientClick;
            
            // Attribute keys come from an AttributeCollection, whose keys are strings, so the cast
            // below holds. An empty collection copies nothing.
            IEnumerator attribs = button.Attributes.Keys.GetEnumerator();

            while (attribs.MoveNext())
            {
                string key = (string)attribs.Current;
                result.Attributes[key] = button.Attributes[key];
            }

            return result;
        }

        /// <summary>
        /// Copies Checked and Height but not CssClass, EnableTheming or SkinID, so callers that
        /// need a class set it on the result.
        /// </summary>
        internal static System.Web.UI.WebControls.CheckBox CloneCheckBox(System.Web.UI.WebControls.CheckBox checkBox)
        {
            System.Web.UI.WebControls.CheckBox result = new System.Web.UI.WebControls.CheckBox();

            result.AccessKey = checkBox.AccessKey;
            result.AutoPostBack = checkBox.AutoPostBack;
            result.CausesValidation = checkBox.CausesValidation;
            result.Checked = checkBox.Checked;
            result.Enabled = checkBox.Enabled;
            result.EnableViewState = checkBox.EnableViewState;
            result.Height = checkBox.Height;
            result.TabIndex = checkBox.TabIndex;
            result.Text = checkBox.Text;
            result.TextAlign = checkBox.TextAlign;
            result.ToolTip = checkBox.ToolTip;
            result.ValidationGroup = checkBox.ValidationGroup;
            result.Visible = checkBox.Visible;

            IEnumerator attribs = checkBox.Attributes.Keys.GetEnumerator();

            while (attribs.MoveNext())
            {
                string key = (string)attribs.Current;
                result.Attributes[key] = checkBox.Attributes[key];
            }

            return result;
        }

        internal static System.Web.UI.WebControls.RadioButton CloneRadioButton(System.Web.UI.WebControls.RadioButton radioButton)
        {
            System.Web.UI.WebControls.RadioButton result = new System.Web.UI.WebControls.RadioButton();

            result.AccessKey = radioButton.AccessKey;
            result.AutoPostBack = radioButton.AutoPostBack;
            result.CausesValidation = radioButton.CausesValidation;
            result.Checked = radioButton.Checked;
            result.Enabled = radioButton.Enabled;
            result.EnableViewState = radioButton.EnableViewState;
            result.GroupName = radioButton.GroupName;
            result.Height = radioButton.Height;
            result.TabIndex = radioButton.TabIndex;
            result.Text = radioButton.Text;
            result.TextAlign = radioButton.TextAlign;
            result.ToolTip = radioButton.ToolTip;
            result.ValidationGroup = radioButton.ValidationGroup;
            result.Visible = radioButton.Visible;

            IEnumerator attribs = radioButton.Attributes.Keys.GetEnumerator();

            while (attribs.MoveNext())
            {
                string key = (string)attribs.Current;
                result.Attributes[key] = radioButton.Attributes[key];
            }

            return result;
        }

        internal static System.Web.UI.WebControls.TextBox CloneTextBox(System.Web.UI.WebControls.TextBox textBox)
        {
            System.Web.UI.WebControls.TextBox result = new System.Web.UI.WebControls.TextBox();

            result.AccessKey = textBox.AccessKey;
            result.AutoCompleteType = textBox.AutoCompleteType;
            result.AutoPostBack = textBox.AutoPostBack;
            result.CausesValidation = textBox.CausesValidation;
            result.Columns = textBox.Columns;
            result.CssClass = textBox.CssClass;
            result.Enabled = textBox.Enabled;
            result.EnableTheming = textBox.EnableTheming;
            result.EnableViewState = textBox.EnableViewState;
            result.MaxLength = textBox.MaxLength;
            result.ReadOnly = textBox.ReadOnly;
            result.Rows = textBox.Rows;
            result.SkinID = textBox.SkinID;
            result.TabIndex = textBox.TabIndex;
            result.TemplateControl = textBox.TemplateControl;
            result.Text = textBox.Text;
            result.TextMode = textBox.TextMode;
            result.ToolTip = textBox.ToolTip;
            result.ValidationGroup = textBox.ValidationGroup;
            result.Visible = textBox.Visible;
            result.Wrap = textBox.Wrap;

            // This is set before the attribute loop, so an explicit autocomplete entry in the
            // source's Attributes overrides this off value.
            if (result.AutoCompleteType == AutoCompleteType.Disabled)
            {
                result.Attributes["autocomplete"] = "off";
            }

            IEnumerator attribs = textBox.Attributes.Keys.GetEnumerator();

            while (attribs.MoveNext())
            {
                string key = (string)attribs.Current;
                result.Attributes[key] = textBox.Attributes[key];
            }

            return result;
        }

        /// <summary>
        /// Carries over only the properties a DropDownList and a TextBox share. Items, selection,
        /// Text and attributes are not copied, so the result starts empty.
        /// </summary>
        internal static System.Web.UI.WebControls.TextBox CloneDropDownListToTextBox(System.Web.UI.WebControls.DropDownList ddl)
        {
            System.Web.UI.WebControls.TextBox result = new System.Web.UI.WebControls.TextBox();
            result.AccessKey = ddl.AccessKey;

            result.AutoPostBack = ddl.AutoPostBack;
            result.CausesValidation = ddl.CausesValidation;

            result.CssClass = ddl.CssClass;
            result.Enabled = ddl.Enabled;
            result.EnableTheming = ddl.EnableTheming;
            result.EnableViewState = ddl.EnableViewState;
            result.SkinID = ddl.SkinID;
            result.TabIndex = ddl.TabIndex;
            result.TemplateControl = ddl.TemplateControl;
            result.ToolTip = ddl.ToolTip;
            result.ValidationGroup = ddl.ValidationGroup;
            result.Visible = ddl.Visible;

            return result;
        }
    }
}
