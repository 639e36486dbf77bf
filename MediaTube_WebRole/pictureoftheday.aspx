<%@ Page Title="Picture of the day" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="pictureoftheday.aspx.cs" Inherits="MediaTube_WebRole.pictureoftheday" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <h2>Picture of the day</h2>
    <p>Every day one of the pictures uploaded to MediaTube is chosen for this page.</p>
</asp:Content>
