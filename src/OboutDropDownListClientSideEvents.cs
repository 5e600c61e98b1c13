/*
 * Exposes the drop-down list's client-side selection-changed handler as a string property stored
 * in view state. The inherited view state lets it persist between requests.
 */
using System.ComponentModel;
using System.ComponentModel.Design;


namespace Obout.Interface
{
    public class OboutDropDownListClientSideEvents : OboutPersistentObject
    {
        #region on...

        /// <summary>
        /// Client-side function to be executed after the selected index is changed.
        /// </summary>
        [Category("Client-Side Events")]
        [DefaultValue("")]
        [Description("Client-side function to be executed after the selected index is changed.")]
        [Bindable(true)]
        public string OnSelectedIndexChanged
        {
            get
            {
                object script = ViewState["OnSelectedIndexChanged"];
                if (script != null)
                {
                    return script.ToString();
                }
                // An unset handler reads as an empty string, never null.
                return "";
            }
            set { ViewState["OnSelectedIndexChanged"] = value; }
        }

        #endregion
    }
}
