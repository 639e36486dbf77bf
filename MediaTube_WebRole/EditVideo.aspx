<%@ Page Title="Edit video" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="EditVideo.aspx.cs" Inherits="MediaTube_WebRole.EditVideo" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <asp:Silverlight ID="Silverlight1" runat="server" Source="~/ClientBin/EditVideo.xap" MinimumVersion="4.0.50401.0" Width="100%" Height="700px" />
</asp:Content>
