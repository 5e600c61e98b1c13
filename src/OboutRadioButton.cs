/*
 * Server-side radio button that renders a clone of itself inside a styled div and drives a
 * client-side object. OnInit creates the script helper, and CreateChildControls assembles the div
 * from a button section, a text section holding the label, and the cloned input. OnPreRender
 * registers the scripts, and Render hands output to OboutControlFactory. CreateClientScript emits
 * JavaScript that builds the client object from the group name, the enabled and focus flags, and
 * the serialized events and CSS settings. Explicit IOboutControl members expose the container,
 * script literal and script manager through that interface.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Obout.Interface.Interfaces;

namespace Obout.Interface {
	public class OboutRadioButton : RadioButton, Obout.Interface.Interfaces.IOboutControl, IPostBackDataHandler, IPostBackEventHandler {

		/// <summary>
		/// Created on first read through IOboutControl.HtmlLinksAddedToHead, so it stays null until
		/// something asks for it.
		/// </summary>
		List<HtmlLink> htmlLinksAddedToHead;
		string clientObjectID;
		/// <summary>
		/// Set by Focus() and sent as the focused argument of the client constructor; it is a plain
		/// field, not view state, so it lasts only for the current request.
		/// </summary>
		bool IsFocused;
		/// <summary>
		/// Built in CreateChildControls and null before that; CreateSection and CreateClientScript
		/// both depend on it.
		/// </summary>
		OboutDiv mainContainer;
        RadioButton radioButton;
		Literal scriptContainerContent;
		OboutRadioButtonCssSettings cssSettings;
		OboutRadioButtonClientSideEvents clientSideEvents;


		/// <summary>
		/// Created in OnInit before base.OnInit runs; it can also be replaced through
		/// IOboutControl.ScriptManager.
		/// </summary>
		internal ScriptManagerHelper MyScriptManager;

        Hashtable IOboutControl.AvailableClientIds {
            get {
                return OboutControlFactory.GetAvailableClientIds(this, typeof(OboutRadioButton));
            }
        }		

		List<HtmlLink> IOboutControl.HtmlLinksAddedToHead {
			get {
				if (htmlLinksAddedToHead == null) {
					htmlLinksAddedToHead = new List<HtmlLink>();
				}

				return htmlLinksAddedToHead;
			}
		}

        string IOboutControl.LinkToEmbeddedStyleSheet { get { return GetLinkToEmbeddedStyleSheet(); } }
		/// <summary>
		/// The flag lives in HttpContext.Current.Items, so it is per request and shared by every
		/// instance of this control in that request. Items.Add throws if the key already exists, so
		/// setting true twice without clearing in between fails.
		/// </summary>
		bool IOboutControl.StyleSheetReferenceAdded {
			get { return HttpContext.Current.Items.Contains("oboutRadioButton_StyleSheetAdded"); }
			set {
				if (value == true) {
					HttpContext.Current.Items.Add("oboutRadioButton_StyleSheetAdded", true);
				}
				else {
					HttpContext.Current.Items.Remove("oboutRadioButton_StyleSheetAdded");
				}
			}
		}

		bool IOboutControl.IsDesignTimeRender {
			get { return this.DesignMode; }
		}

		OboutDiv IOboutControl.Container {
			get { return mainContainer; }
		}

		Literal IOboutControl.ScriptContainerContent {
			get { return scriptContainerContent; }
			set { scriptContainerContent = value; }
		}

		ScriptManagerHelper IOboutControl.ScriptManager {
			get { return MyScriptManager; }
			set { MyScriptManager = value; }
		}

		bool IOboutControl.HasChildControlsCreated {
			get { return this.ChildControlsCreated; }
		}

		/// <summary>
		/// Calls CreateChildControls directly instead of through EnsureChildControls, so
		/// ChildControlsCreated is not set by this call, and each call replaces mainContainer and
		/// the clone with new instances.
		/// </summary>
		void IOboutControl.ForceCreateChildControls() {
			CreateChildControls();
		}

		/// <summary>
		/// Registers three script includes under fixed keys in this order: core, control factory,
		/// then this control's script. Each key is checked first, so calls from several instances
		/// add each include only once. control.Page must be set, because the web resource URLs come
		/// from its ClientScript.
		/// </summary>
		public static void RegisterClientScripts(System.Web.UI.Control control) {
			ScriptManagerHelper scriptHelper = new ScriptManagerHelper(control);

			if (!scriptHelper.IsClientScriptIncludeRegistered("OboutCore")) {
				scriptHelper.RegisterClientScriptInclude("OboutCore", control.Page.ClientScript.GetWebResourceUrl(typeof(OboutRadioButton), "Obout.Interface.OboutCore.resources.scripts.OboutCore.min.js"));
			}

			if (!scriptHelper.IsClientScriptIncludeRegistered("OboutControlFactory")) {
				scriptHelper.RegisterClientScriptInclude("OboutControlFactory", control.Page.ClientScript.GetWebResourceUrl(typeof(OboutRadioButton), "Obout.Interface.OboutCore.resources.scripts.OboutControlFactory.min.js"));
			}

			if (!scriptHelper.IsClientScriptIncludeRegistered("OboutRadioButton")) {
				scriptHelper.RegisterClientScriptInclude("OboutRadioButton", control.Page.ClientScript.GetWebResourceUrl(typeof(OboutRadioButton), "Obout.Interface.OboutRadioButton.resources.scripts.OboutRadioButton.min.js"));
			}



		}


		/// <summary>
		/// Returns the manifest resource name of the default embedded stylesheet, not a URL;
		/// IOboutControl.LinkToEmbeddedStyleSheet passes it on as it is.
		/// </summary>
		public static string GetLinkToEmbeddedStyleSheet() {
			return "Obout.Interface.OboutRadioButton.resources.styles.black_glass.style.css";
		}
		

		/// <summary>
		/// Both settings objects are created here, so CssSettings and ClientSideEvents are non-null
		/// unless a caller assigns null.
		/// </summary>
		public OboutRadioButton()
			: base() {
			this.cssSettings = new OboutRadioButtonCssSettings();
			this.clientSideEvents = new OboutRadioButtonClientSideEvents();
		}

		#region Public Properties


		[
		Category("CSS Settings"),
		Description("Property used to define the CSS Settings."),
		Bindable(true),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceMode(PersistenceMode.InnerProperty),
		]
		public OboutRadioButtonCssSettings CssSettings {
			get { return this.cssSettings; }
			set { this.cssSettings = value; }
		}

		[
		Category("Client-Side Events"),
		Bindable(true),
		Description("Property used to define the Client-Side Events."),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public OboutRadioButtonClientSideEvents ClientSideEvents {
			get {
				return this.clientSideEvents;
			}
			set {
				this.clientSideEvents = value;
			}
		}

		/// <summary>
		/// Kept in view state and empty when unset; at design time an empty value makes
		/// CreateChildControls use the embedded Radio.png image.
		/// </summary>
		[
		Bindable(true),
		Description("The folder containing the css stylesheet.")
		]
		public string FolderStyle {
			get {
				object folderStyle = this.ViewState["FolderStyle"];
				if (folderStyle != null) {
					return folderStyle.ToString();
				}
				else {
					return String.Empty;
				}
			}
			set {
				this.ViewState["FolderStyle"] = value;
			}
		}



		#endregion

		protected override void OnInit(EventArgs e) {
			this.MyScriptManager = new ScriptManagerHelper(this);

			base.OnInit(e);
		}

		

		#region Interface Rendering

		/// <summary>
		/// Appends a div with the given class to mainContainer and returns it, so mainContainer
		/// must already exist. Sections render in the order they are created.
		/// </summary>
		internal virtual OboutDiv CreateSection(string cssClass) {
			OboutDiv section = new OboutDiv();
			section.CssClass = cssClass;
			this.mainContainer.Controls.Add(section);

			return section;
		}

		protected override void CreateChildControls() {

			#region Creating the "mainContainer" container
			this.mainContainer = new OboutDiv();
			this.mainContainer.ID = GetContainerID();

			// OboutCloner builds the inner radio button from this control; its ID is then set from
			// GetRadioButtonID(), which by default is this control's UniqueID.
			radioButton = OboutCloner.CloneRadioButton(this);
			this.radioButton.ID = GetRadioButtonID();

			this.mainContainer.Width = this.Width;
			// The starting class depends only on Enabled and picks one of the two unchecked
			// classes; Checked is not consulted here.
			this.mainContainer.CssClass = this.Enabled ? CssSettings.Container_UncheckedNormal : CssSettings.Container_UncheckedDisabled;
			this.mainContainer.ToolTip = this.ToolTip;

			#region Creating ob_iRBtn and ob_iRTxt
			// Created in this order, the button section renders before the text section, and the
			// native input added later renders after both.
			OboutDiv ob_iRBtn = CreateSection("ob_iRBtn");
			OboutDiv ob_iRTxt = CreateSection("ob_iRTxt");

			Literal textLiteral = new Literal();
			textLiteral.Text = this.Text;
			ob_iRTxt.Controls.Add(textLiteral);

			// The clone gets a fixed class, and its Text is cleared because the label is already
			// written by the literal in ob_iRTxt.
			this.radioButton.CssClass = "ob_iRBtnEl";
			this.radioButton.Text = "";

			// With AutoPostBack, the clone's onclick becomes a postback script aimed at the clone.
			// It carries this control's ValidationGroup and CausesValidation, with focus tracking
			// off.
			if (this.AutoPostBack) {
				System.Web.UI.ClientScriptManager cs = this.Page.ClientScript;

				PostBackOptions options = new PostBackOptions(radioButton);
				options.ValidationGroup = this.ValidationGroup;
				options.PerformValidation = this.CausesValidation;
				options.TrackFocus = false;

				radioButton.Attributes["onclick"] = cs.GetPostBackEventReference(options);
			}

            this.mainContainer.Controls.Add(radioButton);


			// At design time with no FolderStyle, the button section shows the embedded Radio.png
			// image as its background.
			if (OboutControlFactory.IsDesignTimeRender(this) && string.IsNullOrEmpty(FolderStyle)) {
				ob_iRBtn.Style["background-image"] = OboutControlFactory.GetEmbeddedImageUrl(this, "Radio.png");
			}
			#endregion
			#endregion

			// Called only after the container, its sections and the clone are all in place.
			OboutControlFactory.CreateChildControls(this);

			if (OboutControlFactory.IsDesignTimeRender(this)) {
				this.mainContainer.Style["float"] = "left";
			}

			base.CreateChildControls();
		}



		/// <summary>
		/// Returns a JavaScript string. It first calls destruct on any existing client object of
		/// the same name that has that function. When createOnlyClientObject is false, construction
		/// is wrapped in a named init function that retries every 500 ms while the scripts are
		/// missing. Called with 0, it reschedules itself with 1, 2 and so on, and it shows an alert
		/// when attempts reaches 30, about 15 seconds. When the flag is true, only the destruct
		/// check and the bare assignment are emitted.
		/// </summary>
		string IOboutControl.CreateClientScript(bool createOnlyClientObject) {
			StringBuilder eventHandlerScript = new StringBuilder();

			// Clean up the client object and replace it with a new one
			// This is for the special cases when the object is not properly destroyed 
			eventHandlerScript.Append(" if(typeof(" + this.ClientObjectID + ")!='undefined'){if(typeof(" + this.ClientObjectID + ".destruct)=='function'){" + this.ClientObjectID + ".destruct();}}");

			if (!createOnlyClientObject) {
				eventHandlerScript.Append("var " + this.ClientObjectID + ";");
                eventHandlerScript.Append("function initRadioButton__" + this.ClientObjectID + "(attempts){ ");
                eventHandlerScript.Append("if(typeof(oboutRadioButtonJSLoaded) == \"undefined\" || typeof(Obout.Interface.OboutRadioButton) == \"undefined\") {if(attempts<30){window.setTimeout(\"initRadioButton__" + this.ClientObjectID + "(\" + (attempts+1) + \")\", 500);}else{alert(\"There was a problem referencing obout RadioButton javascript files.  Please contact support@widgets.example for support.\");}return;}");

                eventHandlerScript.Append("try{");
			}
			
			// The arguments are positional: client object ID, container client ID, group name,
			// enabled, focused, events object, CSS object and the createOnlyClientObject flag.
			// mainContainer must exist here, so child controls have to be created first.
			eventHandlerScript.Append(this.ClientObjectID + " = new Obout.Interface.OboutRadioButton(");
			eventHandlerScript.Append("\"" + this.ClientObjectID + "\",");
			eventHandlerScript.Append("\"" + this.mainContainer.ClientID + "\",");
            eventHandlerScript.Append("\"" + this.GroupName + "\",");
			// bool.ToString() gives True or False, which is lower-cased here into the JavaScript
			// literals.
			eventHandlerScript.Append(Enabled.ToString().ToLower() + ",");
			eventHandlerScript.Append(this.IsFocused.ToString().ToLower() + ",");
			eventHandlerScript.Append(this.ClientSideEvents.SerializeToJSON() + ",");
			eventHandlerScript.Append(this.CssSettings.SerializeToJSON() + ",");
			eventHandlerScript.Append(createOnlyClientObject.ToString().ToLower());
			eventHandlerScript.Append(");");

			// Closes the try block and the init function, then starts the first attempt with 0.
			if (!createOnlyClientObject) {

				eventHandlerScript.Append("}catch(e){alert(\"There was an error initializing obout RadioButton with ID " + this.ClientObjectID + ".\\n\\n\" + e.message + \"\\n\\nPlease contact support@widgets.example for help.\");}}");
				eventHandlerScript.Append(" initRadioButton__" + this.ClientObjectID + "(0); ");
			}

			return eventHandlerScript.ToString();
		}


		#endregion

		#region Event Overrides

		/// <summary>
		/// Records focus so the next client script passes focused as true, then lets the base
		/// control register the focus request.
		/// </summary>
		public override void Focus() {
			this.IsFocused = true;
			base.Focus();
		}

		protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection) {
			return base.LoadPostData(postDataKey, postCollection);
		}

		public void RaisePostBackEvent(string eventArgument) {
		}
		
		protected override void RaisePostDataChangedEvent() {
			base.RaisePostDataChangedEvent();
		}



		/// <summary>
		/// Registers the client scripts through OboutControlFactory before the base pre-render step
		/// runs.
		/// </summary>
		protected override void OnPreRender(EventArgs e) {
			OboutControlFactory.RegisterClientScripts(this, null, null);
			base.OnPreRender(e);
		}

		#endregion

		/// <summary>
		/// EnsureChildControls makes sure the container exists. base.Render is never called, so all
		/// markup comes from OboutControlFactory.Render.
		/// </summary>
		protected override void Render(HtmlTextWriter writer) {
			this.EnsureChildControls();
			OboutControlFactory.Render(this, writer);
		}


		/// <summary>
		/// Computed once from OboutControlFactory.GetClientObjectID and then cached; assigning null
		/// or an empty string makes the next read compute it again.
		/// </summary>
		protected string ClientObjectID {
			get {
				if (string.IsNullOrEmpty(this.clientObjectID)) {
					this.clientObjectID = OboutControlFactory.GetClientObjectID(this);
				}

				return this.clientObjectID;
			}
			set {
				this.clientObjectID = value;
			}
		}

        /// <summary>
        /// Derived from ClientObjectID: for a client object ID of rb1, this returns
        /// ob_iRrb1Container.
        /// </summary>
        protected virtual string GetContainerID()
        {
            return "ob_iR" + this.ClientObjectID + "Container";
        }

		protected virtual string GetRadioButtonID() {
			return this.UniqueID;
		}
	}

	/// <summary>
	/// Client-side handler names for a check box, kept in view state, with each property returning
	/// an empty string when unset. It has the same four events and output shape as
	/// OboutRadioButtonClientSideEvents.
	/// </summary>
	public class OboutCheckBoxClientSideEvents : OboutPersistentObject {
		[Bindable(true),
		DefaultValue(""),
		Category("Client-Side Events"),
		Description("Client-side function to be executed when the checked state of the radio button is changed.")]
		public string OnCheckedChanged {
			get {
				object onCheckedChanged = ViewState["OnCheckedChanged"];
				if (onCheckedChanged != null) {
					return onCheckedChanged.ToString();
				}
				else {
					return "";
				}
			}
			set {
				ViewState["OnCheckedChanged"] = value;
			}
		}
		[Bindable(true),
		DefaultValue(""),
		Category("Client-Side Events"),
		Description("Client-side function to be executed when the radio button is clicked.")]
		public string OnClick {
			get {
				object onClick = ViewState["OnClick"];
				if (onClick != null) {
					return onClick.ToString();
				}
				else {
					return "";
				}
			}
			set {
				ViewState["OnClick"] = value;
			}
		}
		[Bindable(true),
		DefaultValue(""),
		Category("Client-Side Events"),
		Description("Client-side function to be executed when the radio button is focused.")]
		public string OnFocus {
			get {
				object onFocus = ViewState["OnFocus"];
				if (onFocus != null) {
					return onFocus.ToString();
				}
				else {
					return "";
				}
			}
			set {
				ViewState["OnFocus"] = value;
			}
		}
		[Bindable(true),
		DefaultValue(""),
		Category("Client-Side Events"),
		Description("Client-side function to be executed when the radio button loses the focus.")]
		public string OnBlur {
			get {
				object onBlur = ViewState["OnBlur"];
				if (onBlur != null) {
					return onBlur.ToString();
				}
				else {
					return "";
				}
			}
			set {
				ViewState["OnBlur"] = value;
			}
		}

		/// <summary>
		/// Builds a JavaScript object literal from the handlers that are set. Keys are
		/// single-quoted and values are written unquoted, so each value is emitted as script. The
		/// flag adds a comma before every entry after the first: with only OnClick=f and OnBlur=g
		/// the result is {'OnClick': f,'OnBlur': g}, and with nothing set it is {}.
		/// </summary>
		internal virtual string SerializeToJSON() {
			StringBuilder oboutCheckBoxClientSideEventsBuilder = new StringBuilder();

			oboutCheckBoxClientSideEventsBuilder.Append("{");
			bool hasHappenedOnce = false;

			if (!string.IsNullOrEmpty(this.OnCheckedChanged)) {
				oboutCheckBoxClientSideEventsBuilder.Append("'OnCheckedChanged': " + this.OnCheckedChanged);
				hasHappenedOnce = true;
			}
			if (!string.IsNullOrEmpty(this.OnClick)) {
				if (hasHappenedOnce) {
					oboutCheckBoxClientSideEventsBuilder.Append(",");
				}

				oboutCheckBoxClientSideEventsBuilder.Append("'OnClick': " + this.OnClick);
				hasHappenedOnce = true;
			}
			if (!string.IsNullOrEmpty(this.OnFocus)) {
				if (hasHappenedOnce) {
					oboutCheckBoxClientSideEventsBuilder.Append(",");
				}

				oboutCheckBoxClientSideEventsBuilder.Append("'OnFocus': " + this.OnFocus);
				hasHappenedOnce = true;
			}
			if (!string.IsNullOrEmpty(this.OnBlur)) {
				if (hasHappenedOnce) {
					oboutCheckBoxClientSideEventsBuilder.Append(",");
				}

				oboutCheckBoxClientSideEventsBuilder.Append("'OnBlur': " + this.OnBlur);
			}

			oboutCheckBoxClientSideEventsBuilder.Append("}");
			return oboutCheckBoxClientSideEventsBuilder.ToString();
		}
	}
}
