using System;

namespace Obout.Interface
{
    /// <summary>
    /// This class provides text encoding helpers.
    /// </summary>
    public class OboutEncoder
    {
        public static string HtmlEncode(string text)
        {
            // Ampersands go first, so the entities added after them stay as they are. A null text
            // throws NullReferenceException.
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
