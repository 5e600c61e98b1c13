<%@ Page Language="C#" %>
<%-- The same controls in each row of a repeater that binds in its own PreRender, after the button
     above it has taken its client object id. A postback shows each row's check box. --%>
<script runat="server">
    void Rows_PreRender(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            rows.DataSource = new[] { "One", "Two" };
            rows.DataBind();
            return;
        }
        foreach (RepeaterItem item in rows.Items)
        {
            Obout.Interface.OboutCheckBox check = (Obout.Interface.OboutCheckBox)item.FindControl("chk");
            lblResult.Text += " " + check.Checked + " " + check.State;
        }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>Rows</title></head>
<body>
    <form id="form1" runat="server">
        <obout:OboutButton ID="btn" runat="server" Text="Save all" />
        <asp:Repeater ID="rows" runat="server" OnPreRender="Rows_PreRender">
            <ItemTemplate>
                <obout:OboutButton ID="btn" runat="server" Text="Save" />
                <obout:OboutCheckBox ID="chk" runat="server" Text="<%# Container.DataItem %>" />
                <obout:OboutImageButton ID="img" runat="server" ImageUrl="~/images/normal.png" ImageUrl_Over="~/images/over.png" />
            </ItemTemplate>
        </asp:Repeater>
        <asp:Label ID="lblResult" runat="server" />
    </form>
</body>
</html>
