<%@ Page Language="C#" Inherits="DrameTec.oboutAJAXPage" %>
<%-- A page that inherits the AJAX page stand-in: each control's start script is written inline. --%>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ajaxList.Items.Add(new ListItem("<b>Bold</b>", "bold"));
            ajaxList.Items.Add(new ListItem("Plain", "plain"));
        }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>AJAX page</title></head>
<body>
    <form id="form1" runat="server">
        <obout:OboutButton ID="ajaxButton" runat="server" Text="Save" />
        <obout:OboutCheckBox ID="ajaxCheck" runat="server" Text="Done" />
        <obout:OboutRadioButton ID="ajaxRadio" runat="server" Text="Pick" />
        <obout:OboutImageButton ID="ajaxImage" runat="server" ImageUrl="images/normal.png" />
        <obout:OboutTextBox ID="ajaxName" runat="server" />
        <obout:OboutDropDownList ID="ajaxList" runat="server" />
    </form>
</body>
</html>
