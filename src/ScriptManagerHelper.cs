using System.Web.UI;

namespace Obout.Interface
{
    /// <summary>
    /// Registers the controls' client scripts. When the page holds an ASP.NET AJAX ScriptManager,
    /// registration goes through it, so that it also reaches partial (UpdatePanel) postbacks;
    /// otherwise it goes through Page.ClientScript. Every key is registered under this one type, so
    /// all controls share the keys and each include is written once per page.
    /// </summary>
    public class ScriptManagerHelper
    {
        /// <summary>
        /// true when the page holds a ScriptManager.
        /// </summary>
        public bool isAjax;

        private Control control;
        private System.Web.UI.ScriptManager scriptManager;

        public ScriptManagerHelper(Control control)
        {
            this.control = control;
            if (control.Page != null)
            {
                scriptManager = System.Web.UI.ScriptManager.GetCurrent(control.Page);
            }
            isAjax = scriptManager != null;
        }

        /// <summary>
        /// true while the ScriptManager serves a partial (async) postback.
        /// </summary>
        public bool IsInAsyncPostBack()
        {
            return isAjax && scriptManager.IsInAsyncPostBack;
        }

        public bool IsClientScriptIncludeRegistered(string key)
        {
            return control.Page.ClientScript.IsClientScriptIncludeRegistered(typeof(ScriptManagerHelper), key);
        }

        public void RegisterClientScriptInclude(string key, string url)
        {
            if (isAjax)
            {
                System.Web.UI.ScriptManager.RegisterClientScriptInclude(control, typeof(ScriptManagerHelper), key, url);
            }
            else
            {
                control.Page.ClientScript.RegisterClientScriptInclude(typeof(ScriptManagerHelper), key, url);
            }
        }

        public void RegisterClientScriptBlock(string key, string script, bool addScriptTags)
        {
            if (isAjax)
            {
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(control, typeof(ScriptManagerHelper), key, script, addScriptTags);
            }
            else
            {
                control.Page.ClientScript.RegisterClientScriptBlock(typeof(ScriptManagerHelper), key, script, addScriptTags);
            }
        }

        public void RegisterStartupScript(string key, string script, bool addScriptTags)
        {
            if (isAjax)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(control, typeof(ScriptManagerHelper), key, script, addScriptTags);
            }
            else
            {
                control.Page.ClientScript.RegisterStartupScript(typeof(ScriptManagerHelper), key, script, addScriptTags);
            }
        }
    }
}
