<%@ Page Title="Edit picture" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="EditImage.aspx.cs" Inherits="MediaTube_WebRole.EditImage" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <asp:Silverlight ID="Silverlight1" runat="server" Source="~/ClientBin/ImageEditor.xap" MinimumVersion="4.0.50401.0" Width="100%" Height="700px" />
</asp:Content>
