using System.IO;
using System.Web;
using System.Web.UI;

namespace Obout.Interface
{
	/// <summary>
	/// This class has been introduced to fix a pseudoclass generated code issue.
	/// </summary>
	public class OboutHtmlTextWriter : HtmlTextWriter
	{
		/// <summary>
		/// The tab string is passed on unchanged as the indent text.
		/// </summary>
		public OboutHtmlTextWriter ( TextWriter tw, string tab ) : base( tw, tab )
		{
		}

		/// <summary>
		/// Swallows every line break this overload would write, so the rendered markup has no
		/// newlines between tags. Other WriteLine overloads are not overridden.
		/// </summary>
		public override void WriteLine () {
			return;
		}
	}
}
