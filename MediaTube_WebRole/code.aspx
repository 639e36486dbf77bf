<%@ Page Title="Code" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="code.aspx.cs" Inherits="MediaTube_WebRole.code" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <h2>Code</h2>
    <p>MediaTube is an ASP.NET Web Forms site that keeps pictures and videos as blobs and their comments in a table,
        with three Silverlight applications: the image editor, the video editor and the slideshow.</p>
</asp:Content>
