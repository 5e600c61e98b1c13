/*
 * Holds the CSS class names a button uses for its container in each state and for its input
 * element. Each value is kept in the inherited ViewState under a key equal to the property name,
 * and each getter falls back to a built-in default until a value is set. SerializeToJSON turns the
 * five container classes into a short object literal for client script.
 */
using System.Text;
using System.ComponentModel;

namespace Obout.Interface
{
    public class OboutButtonCssSettings : OboutPersistentObject
    {
        [Category("CSS Settings")]
        [Description("CSS Class for the Container - Normal State")]
        [Bindable(true)]
        [DefaultValue("ob_iBCN")]
        public string Container_Normal
        {
            get
            {
                // A null entry means no override, so the default is returned and assigning null
                // brings it back; an empty string is kept and returned as empty.
                object cssClass = ViewState["Container_Normal"];
                return cssClass == null ? "ob_iBCN" : cssClass.ToString();
            }
            set { ViewState["Container_Normal"] = value; }
        }

        [Category("CSS Settings")]
        [Description("CSS Class for the Container - Over State")]
        [Bindable(true)]
        [DefaultValue("ob_iBCO")]
        public string Container_Over
        {
            get
            {
                object cssClass = ViewState["Container_Over"];
                return cssClass == null ? "ob_iBCO" : cssClass.ToString();
            }
            set { ViewState["Container_Over"] = value; }
        }

        [Category("CSS Settings")]
        [Description("CSS Class for the Container - Pressed State")]
        [Bindable(true)]
        [DefaultValue("ob_iBCP")]
        public string Container_Pressed
        {
            get
            {
                object cssClass = ViewState["Container_Pressed"];
                return cssClass == null ? "ob_iBCP" : cssClass.ToString();
            }
            set { ViewState["Container_Pressed"] = value; }
        }

        [Category("CSS Settings")]
        [Description("CSS Class for the Container - Focused State")]
        [Bindable(true)]
        [DefaultValue("ob_iBCF")]
        public string Container_Focused
        {
            get
            {
                object cssClass = ViewState["Container_Focused"];
                return cssClass == null ? "ob_iBCF" : cssClass.ToString();
            }
            set { ViewState["Container_Focused"] = value; }
        }

        [Category("CSS Settings")]
        [Description("CSS Class for the Container - Disabled State")]
        [Bindable(true)]
        [DefaultValue("ob_iBCD")]
        public string Container_Disabled
        {
            get
            {
                object cssClass = ViewState["Container_Disabled"];
                return cssClass == null ? "ob_iBCD" : cssClass.ToString();
            }
            set { ViewState["Container_Disabled"] = value; }
        }

        /// <summary>
        /// Defaults to ob_iTIE, the same class the text box settings use for their input element.
        /// </summary>
        [Category("CSS Settings")]
        [Description("CSS Class for the Input Element")]
        [Bindable(true)]
        [DefaultValue("ob_iTIE")]
        public string InputElement
        {
            get
            {
                object cssClass = ViewState["InputElement"];
                return cssClass == null ? "ob_iTIE" : cssClass.ToString();
            }
            set { ViewState["InputElement"] = value; }
        }

        /// <summary>
        /// Serializes into a JSON string
        /// </summary>
        internal virtual string SerializeToJSON()
        {
            // Single-letter keys keep the output short. For example, with every default it yields
            // {'N': 'ob_iBCN','O': 'ob_iBCO','P': 'ob_iBCP','F': 'ob_iBCF','D': 'ob_iBCD'}, with
            // keys and values in single quotes and no spaces after the commas.
            StringBuilder NestedProperties = new StringBuilder();

            // NOTE:
            // JSON string length is currently reduced by shortening the name of properties - used ONLY for serialization
            NestedProperties.Append("{");
            // Each value comes from its property getter, so unset classes are written as their
            // defaults.
            NestedProperties.Append("'N': '" + this.Container_Normal + "',");
            NestedProperties.Append("'O': '" + this.Container_Over + "',");
            NestedProperties.Append("'P': '" + this.Container_Pressed + "',");
            NestedProperties.Append("'F': '" + this.Container_Focused + "',");
            // The last pair carries no trailing comma, so a key added after it needs a comma added
            // here.
            NestedProperties.Append("'D': '" + this.Container_Disabled + "'");
            NestedProperties.Append("}");

            return NestedProperties.ToString();
        }
    }
}
