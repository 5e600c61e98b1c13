<%@ Page Language="C#" %>
<%-- Two buttons that take their style sheet from a skin folder. --%>
<!DOCTYPE html>
<html>
<head runat="server"><title>Skin</title></head>
<body>
    <form id="form1" runat="server">
        <obout:OboutButton ID="skinOne" runat="server" Text="One" FolderStyle="~/skins/button" />
        <obout:OboutButton ID="skinTwo" runat="server" Text="Two" FolderStyle="~/skins/button" />
    </form>
</body>
</html>
