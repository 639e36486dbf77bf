// Tests of videos: video page and comments, editor page, API.
using System.Xml.Linq;
using static MediaTube.Tests.Site;

namespace MediaTube.Tests
{
    public class VideoTests
    {
        [Fact]
        public void VideoPagePlaysTheVideoAndShowsAPostedComment()
        {
            string video = UploadVideo(Unique("vp"));
            string page = "video_uploaded.aspx?videoUrl=" + video;
            // The video element's src is the raw, unencoded address.
            Assert.Contains("<video id=\"ctl00_ContentPlaceHolderHeader_MediaPlayer_play\" controls=\"controls\" src=\"" + video + "\"", Get(page));
            string html = Text(PostBack(page, new() { [Content + "txt_comment"] = "great clip", [Content + "btn_PostComment"] = "Post comment" }));
            // A posted comment is rendered as its text followed by a break and a rule.
            Assert.Contains("great clip<br/><hr/>", html);
            // The editor redirect carries the address encoded with HttpUtility.UrlEncode.
            Assert.Equal("EditVideo.aspx?videoUrl=" + System.Web.HttpUtility.UrlEncode(video), Redirect(PostBack(page, new() { [Content + "btn_VideoEdit"] = "Edit this video" })));
        }

        [Fact]
        public void EditVideoCarriesTheAddressAndHostsTheVideoEditor()
        {
            string html = Get("EditVideo.aspx?videoUrl=http://127.0.0.1:10000/devstoreaccount1/videos/v1");
            // The full address is echoed into a hidden paragraph with the id HiddenVideoUrl.
            Assert.Contains("<p id='HiddenVideoUrl' style='visibility:hidden;position:absolute;'>http://127.0.0.1:10000/devstoreaccount1/videos/v1</p>", html);
            Assert.Contains("<param name=\"source\" value=\"/ClientBin/EditVideo.xap\" />", html);
        }

        [Fact]
        public void VideoApiListsEveryVideoAndSearchOnlyTheMatches()
        {
            string hit = UploadVideo("Yq'" + Unique("api"));
            // Both tags carry a quote, and they differ only in their second letter.
            string miss = UploadVideo("Yr'" + Unique("api"));
            // Parsing succeeds only if the quotes in the tags leave the XML well-formed.
            var all = XDocument.Parse(Get("api_videos.asmx")).Root!.Elements("video").Select(e => (string?)e.Attribute("url"));
            Assert.Contains(hit, all);
            Assert.Contains(miss, all);
            // The lower-case query "yq" must match the "Yq'" tag but not the "Yr'" tag.
            var found = XDocument.Parse(Get("api_videos_search.asmx?search=yq")).Root!.Elements("video").Select(e => (string?)e.Attribute("url"));
            Assert.Contains(hit, found);
            Assert.DoesNotContain(miss, found);
        }
    }
}
