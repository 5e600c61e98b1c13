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
            // Only < and > are replaced. A null text throws NullReferenceException.
            return text.Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }
}
