/*
 * Exercises the host-dependent paths through the test pages: a grid serving its own callback, a
 * page deriving from oboutAJAXPage, an UpdatePanel async postback and a skin folder. Callback and
 * async requests are built by hand: __CALLBACKID and __CALLBACKPARAM for the grid, and
 * ScriptManager1, __ASYNCPOST and the X-MicrosoftAjax header, sent through Site's "H:" prefix, for
 * the partial postback.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Obout.Interface.Tests
{
    /// <summary>
    /// The factory's branches for a grid's callback, the AJAX page, async postbacks and skins,
    /// through the test pages and the stand-ins in stubs/.
    /// </summary>
    public class HostBranchTests
    {
        /// <summary>
        /// Client id and client class for each control in the grid. The two text boxes share the
        /// same class.
        /// </summary>
        private static readonly string[][] gridControls =
        {
            new[] { "gridButton", "OboutButton" }, new[] { "gridCheck", "OboutCheckBox" },
            new[] { "gridRadio", "OboutRadioButton" }, new[] { "gridImage", "OboutImageButton" },
            new[] { "gridName", "OboutTextBox" }, new[] { "gridNotes", "OboutTextBox" },
            new[] { "gridList", "OboutDropDownList" }
        };

        [Fact]
        public void InTheGridsCallbackEachControlLeavesItsObjectOnlyScriptInItsHiddenContainer()
        {
            // __CALLBACKID names the grid as callback target. Its result is only the HTML of its
            // rendered children.
            KeyValuePair<int, string> response = Site.PostBack("Grid.aspx", "__CALLBACKID=grid1", "__CALLBACKPARAM=");

            Assert.Equal(200, response.Key);
            foreach (string[] control in gridControls)
            {
                // [^<]* keeps each match inside one hidden div. The trailing true is the last
                // constructor argument for every control.
                Assert.Matches("<div class=\"ob_iCallbackScript\" style=\"display:none;\"> if\\(typeof\\(" + control[0] + "\\)[^<]*"
                    + control[0] + " = new Obout.Interface." + control[1] + "\\([^<]*,true\\);", response.Value);
            }
            // The callback output creates objects only and defines no init functions.
            Assert.DoesNotContain("function init", response.Value);
        }

        [Fact]
        public void InTheGridOnlyAMultiLineTextBoxOfTheTextBoxesAndListsLinksItsStyleSheet()
        {
            string page = Site.Get("Grid.aspx");

            // Of the text boxes and lists, only the multi-line one links a sheet, and the single
            // and list skins must not appear anywhere in the page.
            Assert.Contains("<link type=\"text/css\" rel=\"stylesheet\" href=\"skins/multi/style_multiline.css\" />", page);
            Assert.DoesNotContain("skins/single", page);
            Assert.DoesNotContain("skins/list", page);
            // Outside a callback the start scripts are registered as usual.
            Assert.Contains("initButton__gridButton(0);", page);
        }

        [Fact]
        public void OnTheAjaxPageEachStartScriptIsWrittenRightAfterItsMarkup()
        {
            string page = Site.Get("AjaxPage.aspx");

            foreach (string control in new[] { "Button__ajaxButton", "CheckBox__ajaxCheck", "RadioButton__ajaxRadio", "ImageButton__ajaxImage", "TextBox__ajaxName", "DropDownList__ajaxList" })
            {
                // Only whitespace may come between the control's closing tag and its inline start
                // script.
                Assert.Matches("</(div|span)>\\s*<script type=\"text/javascript\"> if\\(typeof\\(.*init" + control + "\\(0\\); </script>", page);
            }
        }

        [Fact]
        public void AnAsyncPostBackRegistersTheStyleSheetAndTheStartScriptThroughTheScriptManager()
        {
            // ScriptManager1's value names the panel and the triggering button. The response comes
            // back in the delta format of |type|id|content| segments.
            KeyValuePair<int, string> response = Site.PostBack("UpdatePanel.aspx", "ScriptManager1=UpdatePanel1|btnRefresh",
                "__ASYNCPOST=true", "btnRefresh=Refresh", "H:X-MicrosoftAjax=Delta=true");

            Assert.Contains("|updatePanel|UpdatePanel1|", response.Value);
            Assert.Contains("id=\"ob_iCpanelCheckContainer\"", response.Value);
            // The style sheet arrives as a script block that builds a link element pointing at
            // WebResource.axd.
            Assert.Matches(@"\|scriptBlock\|ScriptContentNoTags\|\(function\(\)\{var l=document.createElement\('link'\);[^|]*l.href='/WebResource.axd\?[^|]*\|", response.Value);
            // Three script includes go out as script paths.
            Assert.Equal(3, Regex.Matches(response.Value, @"\|scriptBlock\|ScriptPath\|/WebResource.axd").Count);
            Assert.Matches(@"\|scriptStartupBlock\|ScriptContentNoTags\| if\(typeof\(panelCheck\).*initCheckBox__panelCheck\(0\); \|", response.Value);
        }

        [Fact]
        public void FolderStyleLinksTheSkinsStyleSheetOncePerControlType()
        {
            MatchCollection links = Regex.Matches(Site.Get("Skin.aspx"), "<link [^>]*>");

            // Exactly one link element is on the whole page, and it is the button skin's sheet.
            Assert.Single(links);
            Assert.Contains("href=\"/skins/button/style.css\"", links[0].Value);
        }
    }
}
