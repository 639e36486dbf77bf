<%@ Page Title="Contact" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="contact.aspx.cs" Inherits="MediaTube_WebRole.contact" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <h2>Contact</h2>
    <p>Questions and remarks about MediaTube go to the site's team.</p>
</asp:Content>
