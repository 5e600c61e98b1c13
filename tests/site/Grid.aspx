<%@ Page Language="C#" %>
<%@ Register Assembly="Stubs" Namespace="Obout.Grid" TagPrefix="grid" %>
<%-- Controls inside the grid stand-in: their style sheets, and their object-only scripts in the
     grid's callback. refreshGrid() replaces the grid's content with the callback's HTML. --%>
<!DOCTYPE html>
<html>
<head runat="server"><title>Grid</title></head>
<body>
    <form id="form1" runat="server">
        <grid:Grid ID="grid1" runat="server">
            <obout:OboutButton ID="gridButton" runat="server" Text="Edit" />
            <obout:OboutCheckBox ID="gridCheck" runat="server" Text="Done" />
            <obout:OboutRadioButton ID="gridRadio" runat="server" Text="Pick" />
            <obout:OboutImageButton ID="gridImage" runat="server" ImageUrl="images/normal.png" ImageUrl_Over="images/over.png" />
            <obout:OboutTextBox ID="gridName" runat="server" FolderStyle="skins/single" />
            <obout:OboutTextBox ID="gridNotes" runat="server" TextMode="MultiLine" FolderStyle="skins/multi" />
            <obout:OboutDropDownList ID="gridList" runat="server" FolderStyle="skins/list">
                <asp:ListItem>One</asp:ListItem>
            </obout:OboutDropDownList>
        </grid:Grid>
        <script type="text/javascript">
            function refreshGrid() {
                <%= ClientScript.GetCallbackEventReference(grid1, "''", "showGrid", "null") %>;
            }
            function showGrid(html) {
                var grid = document.getElementById("grid1");
                grid.innerHTML = html;
                Obout.Interface.OboutControlFactory.executeCallbackScripts(grid);
            }
        </script>
    </form>
</body>
</html>
