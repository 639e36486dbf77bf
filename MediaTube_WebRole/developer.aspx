<%@ Page Title="Developers" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="developer.aspx.cs" Inherits="MediaTube_WebRole.developer" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <h2>MediaTube for developers</h2>
    <p>Other sites can read MediaTube's pictures and videos as XML:</p>
    <ul>
        <li><a href="api_images.asmx">api_images.asmx</a>: every picture, as &lt;image name url&gt;</li>
        <li><a href="api_images_search.asmx?search=ab">api_images_search.asmx?search=</a>: the pictures whose tag starts with the same two letters, as &lt;image url tag&gt;</li>
        <li><a href="api_videos.asmx">api_videos.asmx</a>: every video, as &lt;video name url&gt;</li>
        <li><a href="api_videos_search.asmx?search=ab">api_videos_search.asmx?search=</a>: the videos whose tag starts with the same two letters, as &lt;video url tag&gt;</li>
        <li><a href="AutoComplete.asmx">AutoComplete.asmx</a>: AutoCompleteSearch(prefixText, count), the names of the pictures that begin with prefixText, as a script service (POST JSON to AutoComplete.asmx/AutoCompleteSearch)</li>
    </ul>
</asp:Content>
