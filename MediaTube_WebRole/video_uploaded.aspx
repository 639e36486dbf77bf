<%@ Page Title="Video" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="video_uploaded.aspx.cs" Inherits="MediaTube_WebRole.video_uploaded" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <asp:MediaPlayer ID="MediaPlayer_play" runat="server" Width="640px" Height="480px" />
    <p>Address: <% video_URL(); %></p>
    <p>Embed code: <% video_EmbededURL(); %></p>
    <asp:Button ID="btn_VideoEdit" runat="server" Text="Edit this video" />
    <h3><asp:Image ID="myIMG" runat="server" AlternateText="Comments (show / hide)" style="cursor:pointer" />
        <asp:Label ID="lblCom" runat="server" Text="Comments" /></h3>
    <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtenderComments" runat="server" TargetControlID="pnl"
        CollapseControlID="myIMG" ExpandControlID="myIMG" Collapsed="false" />
    <asp:Panel ID="pnl" runat="server">
        <% ShowComment(); %>
        <asp:TextBox ID="txt_comment" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox>
        <asp:Button ID="btn_PostComment" runat="server" Text="Post comment" />
    </asp:Panel>
</asp:Content>
