<%@ Page Title="Upload a video" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="upload_video.aspx.cs" Inherits="MediaTube_WebRole.upload_video" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <h2>Upload a video</h2>
    <p>Video: <asp:FileUpload ID="fileUploadImage" runat="server" /></p>
    <p>Tag: <asp:TextBox ID="txt_about" runat="server"></asp:TextBox></p>
    <p><asp:Button ID="btn_upload" runat="server" Text="Upload" /></p>
</asp:Content>
