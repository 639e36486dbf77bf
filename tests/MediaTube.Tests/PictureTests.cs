// Tests of pictures: picture page and comments, search, search box, autocomplete, API, editor page.
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;
using static MediaTube.Tests.Site;

namespace MediaTube.Tests
{
    public class PictureTests
    {
        /// <summary>
        /// Both comments and the search count are checked against this one picture's own link, so
        /// pictures from other tests that share the tag's first letters do not disturb the count.
        /// </summary>
        [Fact]
        public void PostedCommentsShowNewestFirstAndAreCountedInSearch()
        {
            string tag = Unique("cm");
            string picture = UploadPicture(tag);
            // The page address carries the picture address as Upload returned it, already
            // URL-decoded and not encoded again.
            string page = "picture_uploaded.aspx?picUrl=" + picture;
            string html = Get(page);
            Assert.Contains("src=\"" + picture + "\"", html);
            Assert.Contains("Address: " + picture, html);
            // The first comment is posted as the UpdatePanel does: a partial post back answered with a delta.
            string delta = Text(PostBack(page, new()
            {
                [Content + "txt_comment"] = "older comment", [Content + "btn_PostComment"] = "Post comment",
                ["ctl00$ScriptManager1"] = "ctl00$ContentPlaceHolderHeader$upComments|ctl00$ContentPlaceHolderHeader$btn_PostComment", ["__ASYNCPOST"] = "true"
            }));
            // A partial-rendering reply is a series of length|type|id|content blocks, so a reply
            // that opens with the upComments panel's block shows that the server answered with a
            // delta and not a full page.
            Assert.Matches("^\\d+\\|updatePanel\\|ctl00_ContentPlaceHolderHeader_upComments\\|", delta);
            Assert.Contains("<option value=\"older comment\">older comment</option>", delta);
            // A full post back returns the whole page. Because PostBack first GETs the page, the
            // list it returns already holds the earlier comment.
            html = Text(PostBack(page, new() { [Content + "txt_comment"] = "newer comment", [Content + "btn_PostComment"] = "Post comment" }));
            // Only whitespace may come between the two options, so the newer comment must be
            // listed directly above the older one.
            Assert.Matches("<option value=\"newer comment\">newer comment</option>\\s*<option value=\"older comment\">", html);

            string results = Get("searchImagesVideos.aspx?search=" + tag);
            // The link's target is the URL-encoded address, while the thumbnail src is the raw
            // address with "small" appended. The count of 2 comes from the two comments posted
            // above.
            Assert.Contains("picURL=" + HttpUtility.UrlEncode(picture) + "'><img width='200' height='200' src='" + picture + "small'/></a><br/>Recent Comments : 2", results);

            // The editor redirect encodes the address with HttpUtility.UrlEncode, so the expected
            // value is built with the same encoder to match it character for character.
            Assert.Equal("EditImage.aspx?picUrl=" + HttpUtility.UrlEncode(picture), Redirect(PostBack(page, new() { [Content + "btn_ToEditimage"] = "Edit this picture" })));
        }

        [Fact]
        public void SearchMatchesTheFirstTwoLettersOfTheTag()
        {
            // The "Qv" and "Qw" tags share only their first letter. This lets the search below
            // tell a two-letter match from a one-letter one.
            string hit = UploadPicture("Qvsmall" + Unique("x"));
            string miss = UploadPicture("Qw" + Unique("x"));
            string video = UploadVideo("Qv'" + Unique("y"));
            string otherVideo = UploadVideo("Qw" + Unique("y"));
            // The query "qvery" is lower case and longer than two letters. A hit here shows that
            // only "qv" is compared, without regard to case.
            string results = Get("searchImagesVideos.aspx?search=qvery");
            Assert.Contains("src='" + hit + "small'", results);
            // The thumbnail src ends in "small", so an src holding only the full address would
            // mean the full picture was shown instead.
            Assert.DoesNotContain("src='" + hit + "'", results);
            Assert.DoesNotContain(miss, results);
            // A quote in the tag stays inside the link's attribute.
            var videos = Regex.Matches(results, "<a href='video_uploaded\\.aspx\\?videoUrl=([^'<>]*)'>").Select(m => WebUtility.UrlDecode(WebUtility.HtmlDecode(m.Groups[1].Value))).ToList();
            Assert.Contains(video, videos);
            Assert.DoesNotContain(otherVideo, videos);
        }

        [Fact]
        public void SearchBoxOpensTheSearchPageAndDoesNothingWhenEmpty()
        {
            // An empty search box gives a 200 page and not a 302, so Redirect would fail on this
            // reply.
            var empty = PostBack("Default.aspx", new() { ["ctl00$txt_searchMain"] = "", ["ctl00$btn_SearchMain"] = "Search" });
            Assert.Equal(HttpStatusCode.OK, empty.StatusCode);
            var search = PostBack("Default.aspx", new() { ["ctl00$txt_searchMain"] = "sunset", ["ctl00$btn_SearchMain"] = "Search" });
            Assert.Equal("searchImagesVideos.aspx?search=sunset", Redirect(search));
            // The page rendered for the empty search still wires the search box to the
            // autocomplete service.
            Assert.Contains("AutoComplete.asmx/AutoCompleteSearch", Text(empty));
        }

        [Fact]
        public void AutoCompleteSuggestsThePictureNamesWithThePrefix()
        {
            string tag = Unique("ac");
            UploadPicture(tag);
            // The "ad" picture differs from the "ac" prefix in its second letter, so it must not
            // appear in the suggestions.
            UploadPicture(Unique("ad"));
            // The ASMX script service is called directly with a JSON body, which also sets how
            // many names it may return.
            var request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1:8080/AutoComplete.asmx/AutoCompleteSearch")
            {
                Content = new StringContent("{\"prefixText\":\"" + tag + "\",\"count\":10}", System.Text.Encoding.UTF8, "application/json")
            };
            string json = new HttpClient().SendAsync(request).Result.Content.ReadAsStringAsync().Result;
            // Every quoted string in the reply is collected. The ASMX JSON wrapper's key "d" is
            // then dropped, so only the suggested names remain.
            var names = Regex.Matches(json, "\"([^\"]+)\"").Select(m => m.Groups[1].Value).Where(n => n != "d").ToList();
            // Exactly two names must come back, and each must start with the unique tag.
            Assert.Equal(2, names.Count);
            Assert.All(names, name => Assert.StartsWith(tag, name));
        }

        [Fact]
        public void ImageApiListsEveryPictureAndSearchOnlyTheMatches()
        {
            string hit = UploadPicture("Zq" + Unique("api"));
            // The miss shares only "Z" with the hit and carries a quote, yet it must still appear
            // in the full list.
            string miss = UploadPicture("Zr'" + Unique("api"));
            // XDocument.Parse throws on malformed XML, so parsing the full list also shows that
            // the quote in a tag does not break the document.
            var all = XDocument.Parse(Get("api_images.asmx")).Root!;
            Assert.Equal("mediatubeimages", all.Name);
            Assert.Contains(hit, all.Elements("image").Select(e => (string?)e.Attribute("url")));
            Assert.Contains(miss, all.Elements("image").Select(e => (string?)e.Attribute("url")));
            string found = Get("api_images_search.asmx?search=zq");
            // The search reply is checked as raw text: a single-quoted url attribute followed by a
            // tag attribute.
            Assert.Contains("<image url='" + hit + "' tag=", found);
            Assert.DoesNotContain(miss, found);
        }

        [Fact]
        public void EditImageHostsTheImageEditor()
        {
            // The address points into the local storage emulator's images container. The page is
            // only checked for its markup, not for the picture.
            string html = Get("EditImage.aspx?picUrl=http://127.0.0.1:10000/devstoreaccount1/images/x");
            // The page must embed a Silverlight object whose source parameter is the ImageEditor
            // package.
            Assert.Matches("<object [^>]*type=\"application/x-silverlight-2\"[^>]*><param name=\"source\" value=\"/ClientBin/ImageEditor.xap\" />", html);
        }
    }
}
