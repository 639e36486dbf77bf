<%@ Page Title="MediaTube" Language="C#" MasterPageFile="~/HeaderFooter.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="MediaTube_WebRole._Default" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderHeader" runat="server">
    <h2>Newest pictures</h2>
    <div id="images"><asp:Literal ID="renderImageTag" runat="server" /></div>
    <h2 style="clear:both">Newest videos</h2>
    <div id="videos"><asp:Literal ID="renderVideoTag" runat="server" /></div>
    <script type="text/javascript">
        // Each div holds a thumbnail's or a video's address: turn it into a link to its page.
        var divs = document.getElementsByTagName('div');
        for (var i = 0; i < divs.length; i++) {
            var div = divs[i], url = div.textContent;
            if (div.className == 'imageURL') {
                div.innerHTML = '';
                div.style.cssFloat = 'left';
                var link = document.createElement('a');
                link.href = 'picture_uploaded.aspx?picUrl=' + encodeURIComponent(url.replace(/small$/, ''));
                var img = document.createElement('img');
                img.src = url;
                img.alt = div.id;
                link.appendChild(img);
                div.appendChild(link);
            } else if (div.className == 'movieURL') {
                div.innerHTML = '';
                var video = document.createElement('a');
                video.href = 'video_uploaded.aspx?videoUrl=' + encodeURIComponent(url);
                video.textContent = div.id;
                div.appendChild(video);
            }
        }
    </script>
</asp:Content>
