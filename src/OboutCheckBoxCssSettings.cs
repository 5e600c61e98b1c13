/*
 * Holds the twelve CSS class names for a checkbox container, one for each mix of check state
 * (unchecked, checked, partially checked) and interaction state (normal, over, focused, disabled),
 * and turns them into a script object literal. Each property reads the inherited ViewState under a
 * key equal to its own name and falls back to a hard-coded class name when the read gives null.
 * SerializeToJSON reads every property through its getter, so stored values and defaults both
 * reach the output under two-letter keys.
 */
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Obout.Interface.HtmlControls;
using System.ComponentModel;

namespace Obout.Interface
{
    /// <summary>
    /// Keeps no fields of its own; every value lives in the ViewState inherited from
    /// OboutPersistentObject.
    /// </summary>
    public class OboutCheckBoxCssSettings : OboutPersistentObject
    {
        #region Properties

        /// <summary>
        /// Designer metadata. The DefaultValue here must stay equal to the getter's fallback string
        /// so the designer treats the same value as the default that the getter returns; this holds
        /// for every property below.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCUN"),
        Description("CSS Class for the Container - Unchecked Normal State")]
        public string Container_UncheckedNormal
        {
            get
            {
                // A null read selects the default below; a stored empty string is not null, so it
                // is returned unchanged rather than replaced by the default.
                object obj = ViewState["Container_UncheckedNormal"];

                if (obj != null)
                {
                    // ToString is needed because the bag stores object; for a stored string it
                    // yields the same text.
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCUN";
                }
            }
            set
            {
                // Stores the value as given with no check; later getter reads return it in place
                // of the default.
                ViewState["Container_UncheckedNormal"] = value;
            }
        }

        /// <summary>
        /// Serialized under key UO; same read-or-default pattern as above.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCUO"),
        Description("CSS Class for the Container - Unchecked Over State")]
        public string Container_UncheckedOver
        {
            get
            {
                object obj = ViewState["Container_UncheckedOver"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCUO";
                }
            }
            set
            {
                ViewState["Container_UncheckedOver"] = value;
            }
        }

        /// <summary>
        /// Serialized under key UF.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCUF"),
        Description("CSS Class for the Container - Unchecked Focused State")]
        public string Container_UncheckedFocused
        {
            get
            {
                object obj = ViewState["Container_UncheckedFocused"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCUF";
                }
            }
            set
            {
                ViewState["Container_UncheckedFocused"] = value;
            }
        }

        /// <summary>
        /// Serialized under key UD, the last of the unchecked group.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCUD"),
        Description("CSS Class for the Container - Unchecked Disabled State")]
        public string Container_UncheckedDisabled
        {
            get
            {
                object obj = ViewState["Container_UncheckedDisabled"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCUD";
                }
            }
            set
            {
                ViewState["Container_UncheckedDisabled"] = value;
            }
        }

        /// <summary>
        /// Serialized under key CN, the first of the checked group.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCCN"),
        Description("CSS Class for the Container - Checked Normal State")]
        public string Container_CheckedNormal
        {
            get
            {
                object obj = ViewState["Container_CheckedNormal"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCCN";
                }
            }
            set
            {
                ViewState["Container_CheckedNormal"] = value;
            }
        }

        /// <summary>
        /// Serialized under key CO.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCCO"),
        Description("CSS Class for the Container - Checked Over State")]
        public string Container_CheckedOver
        {
            get
            {
                object obj = ViewState["Container_CheckedOver"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCCO";
                }
            }
            set
            {
                ViewState["Container_CheckedOver"] = value;
            }
        }

        /// <summary>
        /// Serialized under key CF.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCCF"),
        Description("CSS Class for the Container - Checked Focused State")]
        public string Container_CheckedFocused
        {
            get
            {
                object obj = ViewState["Container_CheckedFocused"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCCF";
                }
            }
            set
            {
                ViewState["Container_CheckedFocused"] = value;
            }
        }

        /// <summary>
        /// Serialized under key CD.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCCD"),
        Description("CSS Class for the Container - Checked Disabled State")]
        public string Container_CheckedDisabled
        {
            get
            {
                object obj = ViewState["Container_CheckedDisabled"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCCD";
                }
            }
            set
            {
                ViewState["Container_CheckedDisabled"] = value;
            }
        }

        /// <summary>
        /// The name has no Normal suffix, but its default ob_iCCPCN and its Description mark it as
        /// the normal partially checked class; it is serialized under key PN.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCPCN"),
        Description("CSS Class for the Container - Partially Checked Normal State")]
        public string Container_PartiallyChecked
        {
            get
            {
                object obj = ViewState["Container_PartiallyChecked"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCPCN";
                }
            }
            set
            {
                ViewState["Container_PartiallyChecked"] = value;
            }
        }

        /// <summary>
        /// Serialized under key PO.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCPCO"),
        Description("CSS Class for the Container - Partially Checked Over State")]
        public string Container_PartiallyCheckedOver
        {
            get
            {
                object obj = ViewState["Container_PartiallyCheckedOver"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCPCO";
                }
            }
            set
            {
                ViewState["Container_PartiallyCheckedOver"] = value;
            }
        }

        /// <summary>
        /// Serialized under key PF.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCPCF"),
        Description("CSS Class for the Container - Partially Checked Focused State")]
        public string Container_PartiallyCheckedFocused
        {
            get
            {
                object obj = ViewState["Container_PartiallyCheckedFocused"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCPCF";
                }
            }
            set
            {
                ViewState["Container_PartiallyCheckedFocused"] = value;
            }
        }

        /// <summary>
        /// Serialized under key PD, the last pair in the serialized output.
        /// </summary>
        [
        Category("CSS Settings"),
        Bindable(true),
        DefaultValue("ob_iCCPCD"),
        Description("CSS Class for the Container - Partially Checked Disabled State")]
        public string Container_PartiallyCheckedDisabled
        {
            get
            {
                object obj = ViewState["Container_PartiallyCheckedDisabled"];

                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return "ob_iCCPCD";
                }
            }
            set
            {
                ViewState["Container_PartiallyCheckedDisabled"] = value;
            }
        }


        #endregion


        #region Methods

        /// <summary>
        /// Builds an object literal of all twelve classes with single-quoted keys and values, pairs
        /// joined by commas and no spaces between pairs. With nothing stored, the result starts
        /// {'UN': 'ob_iCCUN','UO': 'ob_iCCUO', and ends 'PD': 'ob_iCCPCD'}. The method is internal
        /// and virtual, so a subclass can replace the format.
        /// </summary>
        internal virtual string SerializeToJSON()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("{");

            // In each key, the first letter is the check state (U, C, P) and the second is the
            // interaction state (N, O, F, D).
            sb.Append("'UN': '" + this.Container_UncheckedNormal  + "',");
            sb.Append("'UO': '" + this.Container_UncheckedOver + "',");
            sb.Append("'UF': '" + this.Container_UncheckedFocused + "',");
            sb.Append("'UD': '" + this.Container_UncheckedDisabled + "',");
            sb.Append("'CN': '" + this.Container_CheckedNormal + "',");
            sb.Append("'CO': '" + this.Container_CheckedOver + "',");
            sb.Append("'CF': '" + this.Container_CheckedFocused + "',");
            sb.Append("'CD': '" + this.Container_CheckedDisabled + "',");
            // Key PN comes from Container_PartiallyChecked, the property without the Normal
            // suffix.
            sb.Append("'PN': '" + this.Container_PartiallyChecked + "',");
            sb.Append("'PO': '" + this.Container_PartiallyCheckedOver + "',");
            sb.Append("'PF': '" + this.Container_PartiallyCheckedFocused + "',");
            // The last pair has no trailing comma, so the literal ends cleanly at the closing
            // brace.
            sb.Append("'PD': '" + this.Container_PartiallyCheckedDisabled + "'");

            sb.Append("}");

            return sb.ToString();
        }


        #endregion
    }
}
