/*
 * Exercises Rows.aspx, whose repeater renders the same controls in every row. Each row's naming
 * container prefixes the posted names, as in rows$ctl00$ and rows$ctl01$, and the label lists the
 * rows in order.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Obout.Interface.Tests
{
    /// <summary>
    /// The same controls in each row of a repeater, through the test page Rows.aspx.
    /// </summary>
    public class RepeaterTests
    {
        [Fact]
        public void AButtonBuiltAfterAnotherHasTakenItsIdGetsAClientObjectOfItsOwn()
        {
            string page = Site.Get("Rows.aspx");

            // Only one element may carry this container id and only one script may declare btn, so
            // any other button must use a different client name.
            Assert.Single(Regex.Matches(page, "id=\"ob_iBbtnContainer\""));
            Assert.Single(Regex.Matches(page, "var btn;"));
        }

        [Fact]
        public void EachRowsCheckBoxLoadsItsOwnStateField()
        {
            Assert.Contains("name=\"rows$ctl01$chkStateCont\"", Site.Get("Rows.aspx"));

            // Row one posts state 3 with no box, and row two posts its box "on" with state 2.
            KeyValuePair<int, string> response = Site.PostBack("Rows.aspx", "rows$ctl00$chkStateCont=3", "rows$ctl01$chk=on", "rows$ctl01$chkStateCont=2");

            Assert.Contains("<span id=\"lblResult\"> False PartiallyChecked True Checked</span>", response.Value);
        }

        [Fact]
        public void TheImageButtonsClientObjectGetsItsApplicationRelativeImagesResolved()
        {
            // The image paths appear resolved inside the client object's JSON.
            Assert.Contains("{\"N\":\"images/normal.png\",\"O\":\"images/over.png\",", Site.Get("Rows.aspx"));
        }
    }
}
