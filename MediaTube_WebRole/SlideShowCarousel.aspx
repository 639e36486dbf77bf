<%@ Page Title="Slideshow" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="SlideShowCarousel.aspx.cs" Inherits="MediaTube_WebRole.SlideShowCarousel" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <asp:Silverlight ID="Silverlight1" runat="server" Source="~/ClientBin/SlideShow.xap" MinimumVersion="4.0.50401.0" Width="800px" Height="600px" />
</asp:Content>
