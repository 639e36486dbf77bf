<%@ Page Title="Picture" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="picture_uploaded.aspx.cs" Inherits="MediaTube_WebRole.picture_uploaded" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <asp:Image ID="imgUrl" runat="server" style="max-width:800px" />
    <%-- Response.Write would break the answer to the comments' partial post back. --%>
    <% if (!ScriptManager.GetCurrent(Page).IsInAsyncPostBack) { %>
    <p>Address: <% image_URL(); %></p>
    <p>Embed code: <% image_EmbededURL(); %></p>
    <% } %>
    <asp:Button ID="btn_ToEditimage" runat="server" Text="Edit this picture" />
    <h3><asp:Image ID="myIMG" runat="server" AlternateText="Comments (show / hide)" style="cursor:pointer" /></h3>
    <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" TargetControlID="pnl"
        CollapseControlID="myIMG" ExpandControlID="myIMG" Collapsed="false" />
    <asp:Panel ID="pnl" runat="server">
        <asp:UpdatePanel ID="upComments" runat="server">
            <ContentTemplate>
                <asp:TextBox ID="txt_comment" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox>
                <asp:Button ID="btn_PostComment" runat="server" Text="Post comment" />
                <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="upComments">
                    <ProgressTemplate>Posting...</ProgressTemplate>
                </asp:UpdateProgress>
                <asp:Panel ID="pnlComment" runat="server">
                    <asp:ListBox ID="list" runat="server" Rows="10" Width="600px"></asp:ListBox>
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
</asp:Content>
