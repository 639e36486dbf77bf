<%@ Page Title="Search" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="searchImagesVideos.aspx.cs" Inherits="MediaTube_WebRole.searchimage" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <h2>Pictures</h2>
    <div id="images"><% printImages(); %></div>
    <h2 style="clear:both">Videos</h2>
    <div id="videos"><% printVideos(); %></div>
</asp:Content>
