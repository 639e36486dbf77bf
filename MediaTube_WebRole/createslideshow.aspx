<%@ Page Title="Create a slideshow" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="createslideshow.aspx.cs" Inherits="MediaTube_WebRole.createslideshow" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <h2>Create a slideshow from 5 to 10 pictures</h2>
    <asp:FileUpload ID="FileUpload1" runat="server" /><br />
    <asp:FileUpload ID="FileUpload2" runat="server" /><br />
    <asp:FileUpload ID="FileUpload3" runat="server" /><br />
    <asp:FileUpload ID="FileUpload4" runat="server" /><br />
    <asp:FileUpload ID="FileUpload5" runat="server" /><br />
    <asp:FileUpload ID="FileUpload6" runat="server" /><br />
    <asp:FileUpload ID="FileUpload7" runat="server" /><br />
    <asp:FileUpload ID="FileUpload8" runat="server" /><br />
    <asp:FileUpload ID="FileUpload9" runat="server" /><br />
    <asp:FileUpload ID="FileUpload10" runat="server" /><br />
    <asp:Label ID="lbl_error" runat="server" ForeColor="Red" />
    <p>Name: <asp:TextBox ID="txt_about" runat="server"></asp:TextBox></p>
    <asp:Button ID="btn_create" runat="server" Text="Create slideshow" />
    <asp:Label ID="lbl" runat="server" Visible="false" ForeColor="Red"
        Text="Only pictures can be used: png, gif, bmp, jpg, jpeg, jpe, jfif, tif or tiff." />
    <asp:Label ID="lbl_note" runat="server" Visible="false" ForeColor="Red" Text="A slideshow needs at least five pictures." />
</asp:Content>
