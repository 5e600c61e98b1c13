namespace Obout.Interface
{
    /// <summary>
    /// Builds small client scripts.
    /// </summary>
    public class JSHelper
    {
        /// <summary>
        /// Returns a script that adds a style sheet link with the given href to the document's head.
        /// </summary>
        public static string AddStyleSheet(string url)
        {
            string href = url.Replace("\\", "\\\\").Replace("'", "\\'");
            return "(function(){var l=document.createElement('link');l.type='text/css';l.rel='stylesheet';l.href='" + href + "';document.getElementsByTagName('head')[0].appendChild(l);})();";
        }
    }
}
