<%@ Page Title="Upload a picture" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="upload_images.aspx.cs" Inherits="MediaTube_WebRole.upload_images" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <h2>Upload a picture</h2>
    <p>Picture: <asp:FileUpload ID="fileUploadImage" runat="server" /></p>
    <p>Tag: <asp:TextBox ID="txt_about" runat="server"></asp:TextBox></p>
    <p><asp:Button ID="btn_upload" runat="server" Text="Upload" /></p>
    <asp:Label ID="lbl" runat="server" Visible="false" ForeColor="Red"
        Text="Only pictures can be uploaded: png, gif, bmp, jpg, jpeg, jpe, jfif, tif or tiff." />
</asp:Content>
