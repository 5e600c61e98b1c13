<%@ Page Language="C#" %>
<script runat="server">
    // The server events raised by the last postback, in order, shown in lblResult.
    string events = "";

    void Record(object sender, string name)
    {
        events += " " + ((Control)sender).ID + "." + name;
    }

    void Control_Click(object sender, EventArgs e)
    {
        Record(sender, "Click");
    }

    void ImageButton_Click(object sender, ImageClickEventArgs e)
    {
        Record(sender, "Click");
    }

    void Control_TextChanged(object sender, EventArgs e)
    {
        Record(sender, "TextChanged");
    }

    void Control_SelectedIndexChanged(object sender, EventArgs e)
    {
        Record(sender, "SelectedIndexChanged");
    }

    void Page_PreRender(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            return;
        }
        string radio = rdoRed.Checked ? rdoRed.ID : rdoGreen.Checked ? rdoGreen.ID : rdoBlue.Checked ? rdoBlue.ID : "none";
        lblResult.Text = Server.HtmlEncode(
            "Events:" + events
            + " | chkAll: " + chkAll.Checked + " " + chkAll.State
            + " | chkFirst: " + chkFirst.Checked + " " + chkFirst.State
            + " | chkSecond: " + chkSecond.Checked + " " + chkSecond.State
            + " | chkNote: " + chkNote.Checked + " " + chkNote.State
            + " | radio: " + radio
            + " | txtName: " + txtName.Text
            + " | txtComment: " + txtComment.Text
            + " | ddlFruit: " + ddlFruit.SelectedValue);
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Obout.Interface example</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            <obout:OboutButton ID="btnSubmit" runat="server" Text="Submit" OnClick="Control_Click" />
            <obout:OboutImageButton ID="imgGo" runat="server" ImageUrl="images/normal.png"
                ImageUrl_Over="images/over.png" ImageUrl_Pressed="images/pressed.png"
                ImageUrl_Focused="images/focused.png" ImageUrl_Disabled="images/disabled.png"
                OnClick="ImageButton_Click" />
        </p>
        <p>
            <obout:OboutCheckBox ID="chkAll" runat="server" Text="All" />
            <obout:OboutCheckBox ID="chkFirst" runat="server" Text="First" ParentCheckBoxID="chkAll" />
            <obout:OboutCheckBox ID="chkSecond" runat="server" Text="Second" ParentCheckBoxID="chkAll" />
        </p>
        <p>
            <obout:OboutCheckBox ID="chkNote" runat="server" Text="Add a note" ControlsToEnable="txtNote" />
            <asp:TextBox ID="txtNote" runat="server" />
        </p>
        <p>
            <obout:OboutRadioButton ID="rdoRed" runat="server" Text="Red" GroupName="colour" Checked="true" />
            <obout:OboutRadioButton ID="rdoGreen" runat="server" Text="Green" GroupName="colour" />
            <obout:OboutRadioButton ID="rdoBlue" runat="server" Text="Blue" GroupName="colour" />
        </p>
        <p>
            <obout:OboutTextBox ID="txtName" runat="server" Width="200" AutoPostBack="true" OnTextChanged="Control_TextChanged" />
        </p>
        <p>
            <obout:OboutTextBox ID="txtComment" runat="server" TextMode="MultiLine" Rows="3" Width="200" OnTextChanged="Control_TextChanged" />
        </p>
        <p>
            <obout:OboutDropDownList ID="ddlFruit" runat="server" AutoPostBack="true"
                OnSelectedIndexChanged="Control_SelectedIndexChanged"
                ClientSideEvents-OnSelectedIndexChanged="onFruitChanged">
                <asp:ListItem Value="apple">Apple</asp:ListItem>
                <asp:ListItem Value="pear">Pear</asp:ListItem>
                <asp:ListItem Value="plum">Plum</asp:ListItem>
            </obout:OboutDropDownList>
        </p>
        <p id="fruitNote"></p>
        <p><asp:Label ID="lblResult" runat="server" /></p>
        <script type="text/javascript">
            function onFruitChanged(list) {
                document.getElementById("fruitNote").innerHTML = "Sending " + list.input.value + "...";
            }
        </script>
    </form>
</body>
</html>
