<%@ Page Language="C#" %>
<%-- An async postback of the update panel renders the check box again. --%>
<script runat="server">
    void Refresh_Click(object sender, EventArgs e)
    {
        panelCheck.Text = "Refreshed";
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>Update panel</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="Refresh_Click" />
                <obout:OboutCheckBox ID="panelCheck" runat="server" Text="Not refreshed yet" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
