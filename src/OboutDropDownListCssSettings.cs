/*
 * Holds the CSS class names for a drop-down list. These cover the top container in its normal,
 * over, active-closed, active-open and disabled states, plus the input element, the container's
 * left side, content and right side, and the items container. Each property reads the inherited
 * ViewState under a key equal to its name and returns a hard-coded default when the read gives
 * null. All properties and SerializeToJSON are virtual. The serializer reads through the getters,
 * so a subclass that overrides a getter changes the serialized value as well. Only the five
 * top-container state classes are written out.
 */
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Obout.Interface.HtmlControls;
using System.ComponentModel;

namespace Obout.Interface
{
    /// <summary>
    /// Keeps no fields; all state lives in the ViewState inherited from OboutPersistentObject.
    /// </summary>
    public class OboutDropDownListCssSettings : OboutPersistentObject
    {
        /// <summary>
        /// Serialized under key N. The DefaultValue must match the getter's fallback so the
        /// designer reports the same default the getter returns.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iDdlITCN"),
        Description("CSS Class for the top container - Normal state")]
        public virtual string TopContainer_Normal
        {
            get
            {
                // A null read selects the default; a stored empty string is returned unchanged.
                object obj = ViewState["TopContainer_Normal"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iDdlITCN";
                }
            }
            set
            {
                // Stores the value with no check; later reads and serialization return it.
                ViewState["TopContainer_Normal"] = value;
            }
        }

        /// <summary>
        /// Serialized under key O.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iDdlITCO"),
        Description("CSS Class for the top container - Over state")]
        public virtual string TopContainer_Over
        {
            get
            {
                object obj = ViewState["TopContainer_Over"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iDdlITCO";
                }
            }
            set
            {
                ViewState["TopContainer_Over"] = value;
            }
        }

        /// <summary>
        /// Serialized under key AC.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iDdlITCAC"),
        Description("CSS Class for the top container - ActiveClosed state")]
        public virtual string TopContainer_ActiveClosed
        {
            get
            {
                object obj = ViewState["TopContainer_ActiveClosed"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iDdlITCAC";
                }
            }
            set
            {
                ViewState["TopContainer_ActiveClosed"] = value;
            }
        }

        /// <summary>
        /// Serialized under key AO.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iDdlITCAO"),
        Description("CSS Class for the top container - ActiveOpen state")]
        public virtual string TopContainer_ActiveOpen
        {
            get
            {
                object obj = ViewState["TopContainer_ActiveOpen"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iDdlITCAO";
                }
            }
            set
            {
                ViewState["TopContainer_ActiveOpen"] = value;
            }
        }

        /// <summary>
        /// Serialized under key D, the last pair of the output.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iDdlITCD"),
        Description("CSS Class for the top container - Disabled state")]
        public virtual string TopContainer_Disabled
        {
            get
            {
                object obj = ViewState["TopContainer_Disabled"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iDdlITCD";
                }
            }
            set
            {
                ViewState["TopContainer_Disabled"] = value;
            }
        }

        /// <summary>
        /// Not written by SerializeToJSON; it follows the same read-or-default pattern as the
        /// top-container states.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iDdlIE"),
        Description("CSS Class for the Input Element")]
        public virtual string InputElement
        {
            get
            {
                object obj = ViewState["InputElement"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iDdlIE";
                }
            }
            set
            {
                ViewState["InputElement"] = value;
            }
        }

        /// <summary>
        /// Not written by SerializeToJSON.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iDdlTL"),
        Description("CSS Class for the Left Side of the Top Container")]
        public virtual string TopContainer_LeftSide
        {
            get
            {
                object obj = ViewState["TopContainer_LeftSide"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iDdlTL";
                }
            }
            set
            {
                ViewState["TopContainer_LeftSide"] = value;
            }
        }

        /// <summary>
        /// Not written by SerializeToJSON.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iDdlTC"),
        Description("CSS Class for the Content of the Top Container")]
        public virtual string TopContainer_Content
        {
            get
            {
                object obj = ViewState["TopContainer_Content"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iDdlTC";
                }
            }
            set
            {
                ViewState["TopContainer_Content"] = value;
            }
        }

        /// <summary>
        /// Not written by SerializeToJSON.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iDdlTR"),
        Description("CSS Class for the Right Side of the Top Container")]
        public virtual string TopContainer_RightSide
        {
            get
            {
                object obj = ViewState["TopContainer_RightSide"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iDdlTR";
                }
            }
            set
            {
                ViewState["TopContainer_RightSide"] = value;
            }
        }



        /// <summary>
        /// Not written by SerializeToJSON; it is the last of the ten class properties.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iDdlIC"),
        Description("CSS Class for the Items Container")]
        public virtual string ItemsContainer
        {
            get
            {
                object obj = ViewState["ItemsContainer"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iDdlIC";
                }
            }
            set
            {
                ViewState["ItemsContainer"] = value;
            }
        }

        /// <summary>
        /// Writes an object literal with single-quoted keys and values, with each value placed
        /// as-is between the quotes. With nothing stored, it returns {'N': 'ob_iDdlITCN','O':
        /// 'ob_iDdlITCO','AC': 'ob_iDdlITCAC','AO': 'ob_iDdlITCAO','D': 'ob_iDdlITCD'}.
        /// </summary>
        public virtual string SerializeToJSON()
        {
            StringBuilder sb = new StringBuilder();


            sb.Append("{");
            // Each pair except the last ends with a comma, with no space before the next key.
            sb.Append("'N': '" + this.TopContainer_Normal + "',");
            sb.Append("'O': '" + this.TopContainer_Over + "',");
            sb.Append("'AC': '" + this.TopContainer_ActiveClosed + "',");
            sb.Append("'AO': '" + this.TopContainer_ActiveOpen + "',");
            // No trailing comma here, so the closing brace follows the last value directly.
            sb.Append("'D': '" + this.TopContainer_Disabled + "'");
            sb.Append("}");

            return sb.ToString();
        }
    }
}
