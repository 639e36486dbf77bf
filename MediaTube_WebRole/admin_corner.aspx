<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="admin_corner.aspx.cs" Inherits="MediaTube_WebRole.admin_corner" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>MediaTube: admin corner</title>
</head>
<body>
    <form id="form1" runat="server">
    <h2>Containers</h2>
    <p>Name: <asp:TextBox ID="txt_container" runat="server"></asp:TextBox></p>
    <asp:RadioButtonList ID="radio_options" runat="server">
        <asp:ListItem Value="create" Selected="True">Create (public)</asp:ListItem>
        <asp:ListItem Value="delete">Delete</asp:ListItem>
        <asp:ListItem Value="list">List</asp:ListItem>
    </asp:RadioButtonList>
    <asp:Button ID="btn_container" runat="server" Text="Go" />
    <asp:GridView ID="grid_container" runat="server" />
    <h2>Pictures' blobs</h2>
    <asp:Button ID="btn_blobs" runat="server" Text="List blobs" />
    <asp:GridView ID="grid_blobs" runat="server" />
    </form>
</body>
</html>
