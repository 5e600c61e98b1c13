/*
 * Holds the eight container CSS classes for the radio button, one for each mix of checked or
 * unchecked with normal, over, focused or disabled, and serializes them for the client object.
 * Each property reads its class from view state and falls back to a built-in default name when
 * nothing is stored. On the server, OboutRadioButton reads only the unchecked normal and disabled
 * classes, to pick the container's starting class. The full set reaches the client through
 * SerializeToJSON.
 */
using System.ComponentModel;
using System.Text;

using Obout.Interface.Interfaces;

namespace Obout.Interface
{
    public class OboutRadioButtonCssSettings : OboutPersistentObject
    {
        /// <summary>
        /// Used on the server as the container's starting class when the radio button is enabled.
        /// </summary>
        [
        Bindable(true),
		DefaultValue("ob_iRCUN"),
		Category("CSS Settings"),
		Description("CSS Class for the Container - Unchecked Normal State")
        ]
        public string Container_UncheckedNormal
        {
            // Only a null entry falls back to ob_iRCUN; an empty string is not null and is
            // returned as empty.
            get
            {
                object containerUncheckedNormal = ViewState["Container_UncheckedNormal"];
                if (containerUncheckedNormal != null)
                {
                    return containerUncheckedNormal.ToString();
                }
                else
                {
                    return "ob_iRCUN";
                }
            }
            set
            {
                ViewState["Container_UncheckedNormal"] = value;
            }
        }

        /// <summary>
        /// The over, focused and checked classes are never read on the server; they reach the
        /// client only through SerializeToJSON.
        /// </summary>
        [
        Bindable(true),
		DefaultValue("ob_iRCUO"),
		Category("CSS Settings"),
		Description("CSS Class for the Container - Unchecked Over State")
        ]
        public string Container_UncheckedOver
        {
            get
            {
                object containerUncheckedOver = ViewState["Container_UncheckedOver"];
                if (containerUncheckedOver != null)
                {
                    return containerUncheckedOver.ToString();
                }
                else
                {
                    return "ob_iRCUO";
                }
            }
            set
            {
                ViewState["Container_UncheckedOver"] = value;
            }
        }

        [
        Bindable(true),
		DefaultValue("ob_iRCUF"),
		Category("CSS Settings"),
        Description("CSS Class for the Container - Unchecked Focused State")
        ]
        public string Container_UncheckedFocused
        {
            get
            {
                object containerUncheckedFocused = ViewState["Container_UncheckedFocused"];
                if (containerUncheckedFocused != null)
                {
                    return containerUncheckedFocused.ToString();
                }
                else
                {
                    return "ob_iRCUF";
                }
            }
            set
            {
                ViewState["Container_UncheckedFocused"] = value;
            }
        }

        /// <summary>
        /// Used on the server as the container's starting class when the radio button is disabled.
        /// </summary>
        [
        Bindable(true),
		DefaultValue("ob_iRCUD"),
		Category("CSS Settings"),
        Description("CSS Class for the Container - Unchecked Disabled State")
        ]
        public string Container_UncheckedDisabled
        {
            get
            {
                object containerUncheckedDisabled = ViewState["Container_UncheckedDisabled"];
                if (containerUncheckedDisabled != null)
                {
                    return containerUncheckedDisabled.ToString();
                }
                else
                {
                    return "ob_iRCUD";
                }
            }
            set
            {
                ViewState["Container_UncheckedDisabled"] = value;
            }
        }

        /// <summary>
        /// The checked classes mirror the unchecked ones, with C in place of U in both the default
        /// name and the serialized key.
        /// </summary>
        [
        Bindable(true),
		DefaultValue("ob_iRCCN"),
		Category("CSS Settings"),
		Description("CSS Class for the Container - Checked Normal State")
        ]
        public string Container_CheckedNormal
        {
            get
            {
                object containerCheckedNormal = ViewState["Container_CheckedNormal"];
                if (containerCheckedNormal != null)
                {
                    return containerCheckedNormal.ToString();
                }
                else
                {
                    return "ob_iRCCN";
                }
            }
            set
            {
                ViewState["Container_CheckedNormal"] = value;
            }
        }

        [
        Bindable(true),
		DefaultValue("ob_iRCCO"),
		Category("CSS Settings"),
        Description("CSS Class for the Container - Checked Over State")
        ]
        public string Container_CheckedOver
        {
            get
            {
                object containerCheckedOver = ViewState["Container_CheckedOver"];
                if (containerCheckedOver != null)
                {
                    return containerCheckedOver.ToString();
                }
                else
                {
                    return "ob_iRCCO";
                }
            }
            set
            {
                ViewState["Container_CheckedOver"] = value;
            }
        }

        [
        Bindable(true),
		DefaultValue("ob_iRCCF"),
		Category("CSS Settings"),
        Description("CSS Class for the Container - Checked Focused State")
        ]
        public string Container_CheckedFocused
        {
            get
            {
                object containerCheckedFocused = ViewState["Container_CheckedFocused"];
                if (containerCheckedFocused != null)
                {
                    return containerCheckedFocused.ToString();
                }
                else
                {
                    return "ob_iRCCF";
                }
            }
            set
            {
                ViewState["Container_CheckedFocused"] = value;
            }
        }

        [
        Bindable(true),
		DefaultValue("ob_iRCCD"),
		Category("CSS Settings"),
        Description("CSS Class for the Container - Checked Disabled State")
        ]
        public string Container_CheckedDisabled
        {
            // As in every getter here, the fallback literal matches the DefaultValue attribute.
            // Changing one without the other makes the designer's default differ from the value
            // used at run time.
            get
            {
                object containerCheckedDisabled = ViewState["Container_CheckedDisabled"];
                if (containerCheckedDisabled != null)
                {
                    return containerCheckedDisabled.ToString();
                }
                else
                {
                    return "ob_iRCCD";
                }
            }
            set
            {
                ViewState["Container_CheckedDisabled"] = value;
            }
        }

        /// <summary>
        /// Always writes all eight classes, defaults included, as a JavaScript object literal with
        /// two-letter keys. The first letter is U or C for unchecked or checked; the second is N,
        /// O, F or D for normal, over, focused or disabled. Values go between single quotes as they
        /// stand, so a class name must not contain a quote or a backslash.
        /// </summary>
        internal virtual string SerializeToJSON()
        {
            StringBuilder oboutRadioButtonCssSettingsBuilder = new StringBuilder();

            oboutRadioButtonCssSettingsBuilder.Append("{");

            // Every entry except the last ends with a comma. With all defaults the result is
            // {'UN': 'ob_iRCUN','UO': 'ob_iRCUO', ... ,'CD': 'ob_iRCCD'}.
            oboutRadioButtonCssSettingsBuilder.Append("'UN': '" + this.Container_UncheckedNormal + "',");
            oboutRadioButtonCssSettingsBuilder.Append("'UO': '" + this.Container_UncheckedOver + "',");
            oboutRadioButtonCssSettingsBuilder.Append("'UF': '" + this.Container_UncheckedFocused + "',");
            oboutRadioButtonCssSettingsBuilder.Append("'UD': '" + this.Container_UncheckedDisabled + "',");

            oboutRadioButtonCssSettingsBuilder.Append("'CN': '" + this.Container_CheckedNormal + "',");
            oboutRadioButtonCssSettingsBuilder.Append("'CO': '" + this.Container_CheckedOver + "',");
            oboutRadioButtonCssSettingsBuilder.Append("'CF': '" + this.Container_CheckedFocused + "',");
            // The last entry has no trailing comma, so the literal closes cleanly.
            oboutRadioButtonCssSettingsBuilder.Append("'CD': '" + this.Container_CheckedDisabled + "'");

            oboutRadioButtonCssSettingsBuilder.Append("}");
            return oboutRadioButtonCssSettingsBuilder.ToString();

        }
    }
}
