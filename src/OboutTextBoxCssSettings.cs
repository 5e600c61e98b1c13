/*
 * Holds the CSS class names a text box uses for its container in each state, a separate set for
 * multi-line mode, and a class for its input element. Each value is kept in the inherited
 * ViewState under a key equal to the property name and falls back to a built-in default until set.
 * SerializeToJSON picks the single-line or the multi-line set and writes it as a short object
 * literal for client script, using the same four keys for both modes.
 */
using System.Text;
using System.ComponentModel;

namespace Obout.Interface
{
    public class OboutTextBoxCssSettings : OboutPersistentObject
    {
        [Category("CSS Settings")]
        [Description("CSS Class for the Container - Normal State")]
        [Bindable(true)]
        [DefaultValue("ob_iTCN")]
        public string Container_Normal
        {
            get
            {
                // A null entry means no override, so the default is returned and assigning null
                // restores it; an empty string is kept and returned as empty.
                object cssClass = ViewState["Container_Normal"];
                return cssClass == null ? "ob_iTCN" : cssClass.ToString();
            }
            set { ViewState["Container_Normal"] = value; }
        }

        [Category("CSS Settings")]
        [Description("CSS Class for the Container - Over State")]
        [Bindable(true)]
        [DefaultValue("ob_iTCO")]
        public string Container_Over
        {
            get
            {
                object cssClass = ViewState["Container_Over"];
                return cssClass == null ? "ob_iTCO" : cssClass.ToString();
            }
            set { ViewState["Container_Over"] = value; }
        }

        [Category("CSS Settings")]
        [Description("CSS Class for the Container - Active State")]
        [Bindable(true)]
        [DefaultValue("ob_iTCA")]
        public string Container_Active
        {
            get
            {
                object cssClass = ViewState["Container_Active"];
                return cssClass == null ? "ob_iTCA" : cssClass.ToString();
            }
            set { ViewState["Container_Active"] = value; }
        }

        [Category("CSS Settings")]
        [Description("CSS Class for the Container - Disabled State")]
        [Bindable(true)]
        [DefaultValue("ob_iTCD")]
        public string Container_Disabled
        {
            get
            {
                object cssClass = ViewState["Container_Disabled"];
                return cssClass == null ? "ob_iTCD" : cssClass.ToString();
            }
            set { ViewState["Container_Disabled"] = value; }
        }

        /// <summary>
        /// The multi-line set mirrors the single-line one, except that its third state is Focused
        /// where single-line mode has Active.
        /// </summary>
        [Category("CSS Settings")]
        [Description("CSS Class for the Container - MultiLine mode - Normal State")]
        [Bindable(true)]
        [DefaultValue("ob_iTaCN")]
        public string Container_MultiLine_Normal
        {
            get
            {
                object cssClass = ViewState["Container_MultiLine_Normal"];
                return cssClass == null ? "ob_iTaCN" : cssClass.ToString();
            }
            set { ViewState["Container_MultiLine_Normal"] = value; }
        }

        [Category("CSS Settings")]
        [Description("CSS Class for the Container - MultiLine mode - Over State")]
        [Bindable(true)]
        [DefaultValue("ob_iTaCO")]
        public string Container_MultiLine_Over
        {
            get
            {
                object cssClass = ViewState["Container_MultiLine_Over"];
                return cssClass == null ? "ob_iTaCO" : cssClass.ToString();
            }
            set { ViewState["Container_MultiLine_Over"] = value; }
        }

        /// <summary>
        /// Written under key 'A', the slot Container_Active fills in single-line mode, so client
        /// script receives the same shape in both modes.
        /// </summary>
        [Category("CSS Settings")]
        [Description("CSS Class for the Container - MultiLine mode - Focused State")]
        [Bindable(true)]
        [DefaultValue("ob_iTaCF")]
        public string Container_MultiLine_Focused
        {
            get
            {
                object cssClass = ViewState["Container_MultiLine_Focused"];
                return cssClass == null ? "ob_iTaCF" : cssClass.ToString();
            }
            set { ViewState["Container_MultiLine_Focused"] = value; }
        }
        
        [Category("CSS Settings")]
        [Description("CSS Class for the Container - MultiLine mode - Disabled State")]
        [Bindable(true)]
        [DefaultValue("ob_iTaCD")]
        public string Container_MultiLine_Disabled
        {
            get
            {
                object cssClass = ViewState["Container_MultiLine_Disabled"];
                return cssClass == null ? "ob_iTaCD" : cssClass.ToString();
            }
            set { ViewState["Container_MultiLine_Disabled"] = value; }
        }

        [Category("CSS Settings")]
        [Description("CSS Class for the Input Element")]
        [Bindable(true)]
        [DefaultValue("ob_iTIE")]
        public string InputElement
        {
            get
            {
                // Shares its default, ob_iTIE, with the button settings' InputElement.
                object cssClass = ViewState["InputElement"];
                return cssClass == null ? "ob_iTIE" : cssClass.ToString();
            }
            set { ViewState["InputElement"] = value; }
        }

        /// <summary>
        /// Serializes into a JSON string
        /// </summary>
        internal virtual string SerializeToJSON(bool isMultiLine)
        {
            // Keys are single letters and values sit in single quotes. For example, with defaults
            // and isMultiLine false it yields {'N': 'ob_iTCN','O': 'ob_iTCO','A': 'ob_iTCA','D':
            // 'ob_iTCD'}. With true it yields the same keys with ob_iTaCN, ob_iTaCO, ob_iTaCF and
            // ob_iTaCD.
            StringBuilder sb = new StringBuilder();

            // JSON string length is currently reduced by shortening the name of properties - used ONLY for serialization
            sb.Append("{");
            // Only the set for the current mode is written; the other four classes never reach
            // client script.
            if (!isMultiLine)
            {
                sb.Append("'N': '" + this.Container_Normal + "',");
                sb.Append("'O': '" + this.Container_Over + "',");
                sb.Append("'A': '" + this.Container_Active + "',");
                // The last pair has no trailing comma, so a key added after it needs a comma here.
                sb.Append("'D': '" + this.Container_Disabled + "'");
            }
            else
            {
                sb.Append("'N': '" + this.Container_MultiLine_Normal + "',");
                sb.Append("'O': '" + this.Container_MultiLine_Over + "',");
                sb.Append("'A': '" + this.Container_MultiLine_Focused + "',");
                // Same rule as the single-line branch: a new final key needs a comma added after
                // this pair.
                sb.Append("'D': '" + this.Container_MultiLine_Disabled + "'");
            }
            sb.Append("}");

            return sb.ToString();
        }
    }
}
