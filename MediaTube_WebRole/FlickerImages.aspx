<%@ Page Title="Flickr search" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="FlickerImages.aspx.cs" Inherits="MediaTube_WebRole.FlickerImages" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <h2>Photos from Flickr</h2>
    <div id="photos"><% printImages(); %></div>
</asp:Content>
