/*
 * Holds the client-side handlers for the radio button and turns them into the events object that
 * OboutRadioButton.CreateClientScript passes to the client constructor. Each of the four
 * properties is a function name or script kept in view state and reads back as an empty string
 * when unset. Only non-empty handlers reach the output.
 */
using System.Text;

using Obout.Interface.Interfaces;
using System.ComponentModel;
namespace Obout.Interface 
{
    public class OboutRadioButtonClientSideEvents : OboutPersistentObject
    {
        [
        Bindable(true),
		DefaultValue(""),
		Category("Client-Side Events"),
		Description("Client-side function to be executed when the checked state of the radio button is changed.")
        ]
        public string OnCheckedChanged
        {
            // A null view-state entry, whether never set or assigned null, reads as an empty
            // string, which SerializeToJSON treats as unset.
            get
            {
                object onCheckedChanged = ViewState["OnCheckedChanged"];
                if (onCheckedChanged != null)
                {
                    return onCheckedChanged.ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["OnCheckedChanged"] = value;
            }
        }

        [
        Bindable(true),
		DefaultValue(""),
		Category("Client-Side Events"),
		Description("Client-side function to be executed when the radio button is clicked.")
        ]
        public string OnClick
        {
            get
            {
                object onClick = ViewState["OnClick"];
                if (onClick != null)
                {
                    return onClick.ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["OnClick"] = value;
            }
        }

        [
        Bindable(true),
		DefaultValue(""),
		Category("Client-Side Events"),
        Description("Client-side function to be executed when the radio button is focused.")]
        public string OnFocus
        {
            get
            {
                object onFocus = ViewState["OnFocus"];
                if (onFocus != null)
                {
                    return onFocus.ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["OnFocus"] = value;
            }
        }

        [
        Bindable(true),
		DefaultValue(""),
		Category("Client-Side Events"),
        Description("Client-side function to be executed when the radio button loses the focus.")]
        public string OnBlur
        {
            get
            {
                object onBlur = ViewState["OnBlur"];
                if (onBlur != null)
                {
                    return onBlur.ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["OnBlur"] = value;
            }
        }

        
        /// <summary>
        /// Emits a JavaScript object literal rather than strict JSON. Keys are single-quoted and
        /// values are copied unquoted, so OnClick = "handleClick" produces 'OnClick': handleClick,
        /// a reference to a client function. Entries always follow the order OnCheckedChanged,
        /// OnClick, OnFocus, OnBlur.
        /// </summary>
        internal virtual string SerializeToJSON()
        {
            StringBuilder oboutRadioButtonClientSideEventsBuilder = new StringBuilder();

            oboutRadioButtonClientSideEventsBuilder.Append("{");
            // Tracks whether an entry has been written, so a comma goes before every entry except
            // the first. With only OnFocus=f and OnBlur=b set, the result is {'OnFocus':
            // f,'OnBlur': b}; with none set, it is {}.
            bool hasHappenedOnce = false;

            // The first possible entry never needs a leading comma, so no check is made here.
            if (!string.IsNullOrEmpty(this.OnCheckedChanged))
            {
                oboutRadioButtonClientSideEventsBuilder.Append("'OnCheckedChanged': " + this.OnCheckedChanged);
                hasHappenedOnce = true;
            }
            if (!string.IsNullOrEmpty(this.OnClick))
            {
                if (hasHappenedOnce)
                {
                    oboutRadioButtonClientSideEventsBuilder.Append(",");
                }
                
                oboutRadioButtonClientSideEventsBuilder.Append("'OnClick': " + this.OnClick);
                hasHappenedOnce = true;
            }
            if (!string.IsNullOrEmpty(this.OnFocus))
            {
                if (hasHappenedOnce)
                {
                    oboutRadioButtonClientSideEventsBuilder.Append(",");
                }
                
                oboutRadioButtonClientSideEventsBuilder.Append("'OnFocus': " + this.OnFocus);
                hasHappenedOnce = true;
            }
            if (!string.IsNullOrEmpty(this.OnBlur))
            {
                if (hasHappenedOnce)
                {
                    oboutRadioButtonClientSideEventsBuilder.Append(",");
                }

                // OnBlur is the last entry, so the flag is not updated after it.
                oboutRadioButtonClientSideEventsBuilder.Append("'OnBlur': " + this.OnBlur);
            }

            // The closing brace is always written, so the result is a complete literal even when
            // no handler is set.
            oboutRadioButtonClientSideEventsBuilder.Append("}");
            return oboutRadioButtonClientSideEventsBuilder.ToString();
        }

    }
}
