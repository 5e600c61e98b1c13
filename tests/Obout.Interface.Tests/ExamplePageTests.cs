/*
 * Drives the example page over HTTP through Site: most tests post Default.aspx back with chosen
 * form fields and read the result label through Site.ExampleResult, and the rest fetch a page and
 * match its markup with regular expressions. The posted fields copy what a browser sends: a submit
 * button's name=value pair, an image button's name.x and name.y, or __EVENTTARGET for an automatic
 * postback. Every PostBack first does its own GET, so each test posts back fresh view state and
 * event validation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Obout.Interface.Tests
{
    /// <summary>
    /// The controls' server jobs, through the example page as the host serves it.
    /// </summary>
    public class ExamplePageTests
    {
        [Fact]
        public void ClickingTheButtonRaisesItsClick()
        {
            // The label starts with the raised events. Posting the button's name=value pair is how
            // the server tells which button was clicked.
            Assert.StartsWith("Events: btnSubmit.Click |", Site.ExampleResult("btnSubmit=Submit"));
        }

        [Fact]
        public void CheckBoxStateComesFromItsStateFieldAndCheckedFromItsBox()
        {
            // As this test pairs them, state field 2 with the box posted "on" gives "True
            // Checked", and state 3 with no box field gives "False PartiallyChecked".
            string result = Site.ExampleResult("chkAll=on", "chkAllStateCont=2", "chkFirstStateCont=3", "btnSubmit=Submit");

            Assert.Contains("chkAll: True Checked", result);
            Assert.Contains("chkFirst: False PartiallyChecked", result);
            // No state field posted: the state falls back to unchecked.
            Assert.Contains("chkSecond: False Unchecked", result);
        }

        [Fact]
        public void TheCheckedRadioOfTheGroupComesBackChecked()
        {
            // The group "colour" posts the checked radio's id as its value.
            Assert.Contains("radio: rdoGreen", Site.ExampleResult("colour=rdoGreen", "btnSubmit=Submit"));
        }

        [Fact]
        public void ClickingTheImageButtonRaisesItsClick()
        {
            // An image button posts only its click coordinates as name.x and name.y, with no
            // name=value pair, and no submit button is posted here.
            Assert.StartsWith("Events: imgGo.Click |", Site.ExampleResult("imgGo.x=3", "imgGo.y=4"));
        }

        [Fact]
        public void PostedTextArrivesInTextAndRaisesTextChanged()
        {
            string result = Site.ExampleResult("txtName=Ann", "txtComment=two\nlines", "btnSubmit=Submit");

            // The label lists the events in this order.
            Assert.Contains("txtName.TextChanged txtComment.TextChanged", result);
            // The newline in the multi-line value survives the round trip.
            Assert.Contains("txtName: Ann | txtComment: two\nlines |", result);
        }

        [Fact]
        public void APostedValueSelectsItsItemAndRaisesSelectedIndexChanged()
        {
            // __EVENTTARGET names the list as the postback source, so no button field is needed to
            // raise the event.
            string result = Site.ExampleResult("__EVENTTARGET=ddlFruit", "ddlFruit=plum");

            Assert.StartsWith("Events: ddlFruit.SelectedIndexChanged |", result);
            Assert.EndsWith("ddlFruit: plum", result);
        }

        [Fact]
        public void AValueNotAmongTheItemsIsRefusedByEventValidation()
        {
            // Site.PostBack returns the status code rather than throwing, so the server's error
            // response can be asserted.
            KeyValuePair<int, string> response = Site.PostBack("Default.aspx", "__EVENTTARGET=ddlFruit", "ddlFruit=kiwi");

            Assert.Equal(500, response.Key);
            Assert.Contains("Invalid postback or callback argument", response.Value);
        }

        [Fact]
        public void AMultiLineTextBoxRendersATextareaInAMultiLineContainer()
        {
            // The pattern allows other attributes after the class, but the textarea must directly
            // follow the container's opening tag.
            Assert.Matches("<div id=\"ob_iTtxtCommentContainer\" class=\"ob_iTaCN\"[^>]*><textarea [^>]*class=\"ob_iTIE\"", Site.Get("Default.aspx"));
        }

        [Fact]
        public void EachScriptIncludeAndStyleSheetIsLinkedOnceAndServed()
        {
            string page = Site.Get("Default.aspx");
            List<string> scripts = Regex.Matches(page, "<script src=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            // Link hrefs are HTML-decoded so that any query string they carry can be requested as
            // written.
            List<string> links = Regex.Matches(page, "<link [^>]*href=\"([^\"]+)\"").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value)).ToList();

            // No script URL may repeat in the page.
            Assert.Equal(scripts.Count, scripts.Distinct().Count());
            // Every linked URL is fetched and joined, so each flag below is found only if its
            // script is both linked and served.
            string served = string.Join("\n", scripts.Concat(links).Select(url => Site.Get(url)));
            foreach (string flag in new[] { "oboutCore", "oboutControlFactory", "oboutButton", "oboutImageButton", "oboutCheckBox", "oboutRadioButton", "oboutTextBox", "oboutDropDownList" })
            {
                Assert.Single(Regex.Matches(served, flag + "JSLoaded = true"));
            }
            // One style sheet for each of the five control types checked below.
            Assert.Equal(5, links.Count);
            foreach (string control in new[] { "OboutButton", "OboutCheckBox", "OboutRadioButton", "OboutTextBox", "OboutDropDownList" })
            {
                Assert.Single(Regex.Matches(served, @"/\* " + control + ", black glass"));
            }
        }

        [Fact]
        public void TheItemsRenderInOrderWithTheirTextEncoded()
        {
            // Only the first item carries the class here, and markup in an item's text comes out
            // encoded.
            Assert.Contains("<ul><li class=\"ob_iDdlICS\" data-value=\"bold\">&lt;b&gt;Bold&lt;/b&gt;</li><li data-value=\"plain\">Plain</li>", Site.Get("AjaxPage.aspx"));
        }
    }
}
