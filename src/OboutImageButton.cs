using System;
using System.Collections;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using System.ComponentModel;
using Obout.Interface.Design;


namespace Obout.Interface
{
	/// <summary>
	/// ImageButton component for obout </br></br>Description: This control allows you to use up to 4 different pictures for a regular ASP.NET Imagebutton. Note: Controls UI is style independent.  
	/// </summary>
    [Designer(typeof(OboutImageButtonDesigner), typeof(IDesigner))]
    [PersistChildren(false)]
    [ParseChildren(true)]
    public class OboutImageButton : ImageButton
	{
		#region General Properties

		#region public string ImageUrl_Over
		/// <summary>
		/// Gets or sets the URL to show when the mouse is placed over the button.
		/// </summary>
		[Description("The url to the image file used for the 'over' state.")]
		[Bindable(true)]
        public string ImageUrl_Over
        {
            get
            {
                object o = this.ViewState["ImageUrl_Over"];
                // An unset state image yields an empty string, and the client object receives that
                // empty string for the state.
                return o == null ? "" : o.ToString();
            }
            set { this.ViewState["ImageUrl_Over"] = value; }
        }
		#endregion

        #region public string ImageUrl_Focused
        /// <summary>
        /// Gets or sets the URL to show when the button is focused and shows focus styling.
        /// </summary>
        [Description("The url to the image file used for the 'focused' state.")]
        [Bindable(true)]
        public string ImageUrl_Focused
        {
            get
            {
                object o = this.ViewState["ImageUrl_Focused"];
                return o == null ? "" : o.ToString();
            }
            set { this.ViewState["ImageUrl_Focused"] = value; }
        }
        #endregion

        #region public string ImageUrl_Pressed
        /// <summary>
        /// Gets or sets the URL to show when the button is pressed.
        /// </summary>
        [Description("The url to the image file used for the 'pressed' state.")]
        [Bindable(true)]
        public string ImageUrl_Pressed
        {
            get
            {
                object o = this.ViewState["ImageUrl_Pressed"];
                return o == null ? "" : o.ToString();
            }
            set { this.ViewState["ImageUrl_Pressed"] = value; }
        }
        #endregion

        #region public string ImageUrl_Disabled

        /// <summary>
        /// Gets or sets the URL to show when the button is disabled.
        /// </summary>
        [Description("The url to the image file used for the 'disabled' state.")]
        [Bindable(true)]
        public string ImageUrl_Disabled
        {
            get
            {
                object o = this.ViewState["ImageUrl_Disabled"];
                return o == null ? "" : o.ToString();
            }
            set { this.ViewState["ImageUrl_Disabled"] = value; }
        }
        #endregion

		#endregion

        #region Private Global Variables
        private OboutSpan mainContainer;
        private string clientObjectID;
        /// <summary>
        /// Set only by Focus(). It tells the client object to start in the focused state.
        /// </summary>
        private bool IsFocused;

        Literal scriptContainerContent;
        #endregion

        #region Protected Global Variables
        internal ScriptManagerHelper MyScriptManager;
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Lets other controls pull in the image button scripts without creating an image button.
        /// </summary>
        public static void RegisterClientScripts(Control control) // adding support for 3rd party controls
        {
            ScriptManagerHelper myScriptManager = new ScriptManagerHelper(control);
            OboutControlFactory.RegisterClientScripts(control, typeof(OboutImageButton), myScriptManager);
        }

        #endregion

        #region Constructors

        public OboutImageButton ()
        {
        }
        #endregion

        #region Methods

        #region Private Methods
        /// <summary>
        /// Builds the client script - creates the javascript object
        /// </summary>
        private string CreateClientScript(bool createOnlyClientObject)
        {           
            //-- Build Client Script
            StringBuilder strClientScript = new StringBuilder();

            // first, release the client object
            strClientScript.Append(" if(typeof(" + this.ClientObjectID + ")!='undefined'){if(typeof(" + this.ClientObjectID + ".destruct)=='function'){" + this.ClientObjectID + ".destruct();}}");
           
            if (!createOnlyClientObject)
            {
                strClientScript.Append("var " + this.ClientObjectID + ";");
                // The init function retries every 500 ms, up to 30 times (about 15 seconds), until
                // the script file has defined the client type.
                strClientScript.Append("function initImageButton__" + this.ClientObjectID + "(attempts){ ");
                strClientScript.Append("if(typeof(oboutImageButtonJSLoaded) == \"undefined\" || typeof(Obout.Interface.OboutImageButton) == \"undefined\") {if(attempts<30){window.setTimeout(\"initImageButton__" + this.ClientObjectID + "(\" + (attempts+1) + \")\", 500);}else{alert(\"There was a problem referencing obout ImageButton javascript files.  Please contact support@vendor.example for support.\");}return;}");
                strClientScript.Append("try{");
            }

            // When createOnlyClientObject is true, the object is built at once with no retry
            // wrapper. This is used when a grid callback re-runs the script from the hidden
            // container.
            strClientScript.Append(this.ClientObjectID + " = new Obout.Interface.OboutImageButton(");
            strClientScript.Append("\"" + this.ClientObjectID + "\",");
            strClientScript.Append("\"" + this.ClientID + "\",");
            // Booleans are lowercased because ToString gives "True" and "False", which are not
            // valid in JavaScript.
            strClientScript.Append(this.Enabled.ToString().ToLower() + ",");
            strClientScript.Append(this.IsFocused.ToString().ToLower() + ",");
            strClientScript.Append("{");
            // Image URLs are inserted inside double quotes without escaping, so a URL containing a
            // quote breaks the script. They are resolved as the image's own src is, so "~/" paths
            // reach the browser as URLs.
            strClientScript.Append("\"N\":\"" + this.ResolveClientUrl(this.ImageUrl) + "\",");
            strClientScript.Append("\"O\":\"" + this.ResolveClientUrl(this.ImageUrl_Over) + "\",");
            strClientScript.Append("\"F\":\"" + this.ResolveClientUrl(this.ImageUrl_Focused) + "\",");
            strClientScript.Append("\"P\":\"" + this.ResolveClientUrl(this.ImageUrl_Pressed) + "\",");
            strClientScript.Append("\"D\":\"" + this.ResolveClientUrl(this.ImageUrl_Disabled) + "\"");
            strClientScript.Append("},");
            strClientScript.Append(createOnlyClientObject.ToString().ToLower());
            strClientScript.Append(");");
            
            if (!createOnlyClientObject)
            {
                strClientScript.Append("}catch(e){alert(\"There was an error initializing obout ImageButton with ID " + this.ClientObjectID + ".\\n\\n\" + e.message + \"\\n\\nPlease contact support@vendor.example for help.\");}}");
                strClientScript.Append(" initImageButton__" + this.ClientObjectID + "(0); ");
            }

            return strClientScript.ToString();
        }
        #endregion

        #region Public Methods
        public override void Focus()
        {
            // Records the focus before base.Focus so the client object is created in the focused
            // state.
            this.IsFocused = true;
            base.Focus();
        }
        #endregion

        #endregion
        #region Protected Methods
        protected override void OnInit(EventArgs e)
        {
            // The helper must exist before OnPreRender registers scripts through it.
            this.MyScriptManager = new ScriptManagerHelper(this);
            base.OnInit(e);
        }

        protected override void CreateChildControls()
        {
            // Without a server ID the control would render no id attribute, and the client object
            // could not find its element by ClientID.
            if(String.IsNullOrEmpty(this.ID))
            {
                this.Attributes["id"] = this.ClientID;
            }

            //-- Create main container
            mainContainer = new OboutSpan();
            mainContainer.ToolTip = this.ToolTip;
            //-- Create scripts container
            OboutDiv ScriptsDiv = new OboutDiv();
            ScriptsDiv.Style["display"] = "none";
            ScriptsDiv.CssClass = "ob_iCallbackScript";
            // Filled during Render only when the button sits inside a grid callback.
            this.scriptContainerContent = new Literal();
            ScriptsDiv.Controls.Add(this.scriptContainerContent);
            mainContainer.Controls.Add(ScriptsDiv);

            base.CreateChildControls();
        }

        protected override void OnPreRender(EventArgs e)
        {
            OboutControlFactory.RegisterClientScripts(this, typeof(Obout.Interface.OboutImageButton), this.MyScriptManager);
            base.OnPreRender(e);
        }

        /// <summary>
        /// Renders the image button
        /// </summary>
        /// <param name="writer">Generic Control Writer</param>
        protected override void Render(HtmlTextWriter writer)
        {
            if (Page != null)
            {
                Page.VerifyRenderingInServerForm(this);
            }
            this.EnsureChildControls();

            // The designer may render without running the normal lifecycle, so child controls are
            // built here.
            if (OboutControlFactory.IsDesignTimeRender(this) && !this.ChildControlsCreated)
            {
                this.CreateChildControls();
            }

            OboutHtmlTextWriter rw = new OboutHtmlTextWriter(writer.InnerWriter, "");

            bool isStartup = true;
            // Inside a grid callback, startup scripts are not run, so the script goes into the
            // hidden container for the grid to execute.
            if (OboutControlFactory.IsInsideGridWithCallback(this))
            {
                isStartup = false;
                this.scriptContainerContent.Text = CreateClientScript(true);
            }

            //render child controls
            base.Render(rw);

            // Rendered after the image itself, so the hidden script div follows the button in the
            // markup.
            mainContainer.RenderControl(rw);

            //-- If at runtime, render client script
            if (isStartup && !OboutControlFactory.IsDesignTimeRender(this))
            { //at run time
                if (OboutControlFactory.CheckAjaxPageInheritance(this))
                {
                    // On that page type the script is written inline instead of being registered
                    // as a startup script.
                    rw.Write("<script type=\"text/javascript\">" + CreateClientScript(false) + "</script>");
                }
                else
                {
                    this.MyScriptManager.RegisterStartupScript(this.ClientID, CreateClientScript(false), true);
                }
            }
        }
        #endregion

        #region Private Properties
        protected string ClientObjectID
        {
            get
            {
                // Computed once and cached, so the id is claimed in the page's table only on first
                // use.
                if (string.IsNullOrEmpty(this.clientObjectID))
                {
                    this.clientObjectID = OboutControlFactory.GetClientObjectID(this, OboutControlFactory.GetAvailableClientIds(this, typeof(OboutImageButton)));
                }
                return this.clientObjectID;
            }
            set { this.clientObjectID = value; }
        }
        #endregion
    }
}
