// Tests of the admin corner, picture and video upload and the home page.
using System.Net;
using static MediaTube.Tests.Site;

namespace MediaTube.Tests
{
    public class StorageTests
    {
        [Fact]
        public void AdminCornerCreatesListsAndDeletesContainersAndListsPictureBlobs()
        {
            string container = Unique("admin");
            // The same admin page both creates and deletes; the radio_options value picks which
            // one.
            PostBack("admin_corner.aspx", new() { ["txt_container"] = container, ["radio_options"] = "create", ["btn_container"] = "Go" });
            // Listing sends no container name, so this one dictionary is reused for both list
            // checks.
            var list = new Dictionary<string, string> { ["radio_options"] = "list", ["btn_container"] = "Go" };
            Assert.Contains("<td>" + container + "</td>", Text(PostBack("admin_corner.aspx", list)));
            PostBack("admin_corner.aspx", new() { ["txt_container"] = container, ["radio_options"] = "delete", ["btn_container"] = "Go" });
            Assert.DoesNotContain("<td>" + container + "</td>", Text(PostBack("admin_corner.aspx", list)));

            string picture = UploadPicture(Unique("blobs"));
            // The blob name is the part of the address after its last '/'.
            string name = picture.Substring(picture.LastIndexOf('/') + 1);
            Assert.Contains("<td>" + name + "</td>", Text(PostBack("admin_corner.aspx", new() { ["btn_blobs"] = "List blobs" })));
        }

        [Fact]
        public void UploadedPictureIsStoredWithA100x100Thumbnail()
        {
            string picture = UploadPicture(Unique("up"));
            // The stored picture must be byte-for-byte the uploaded file.
            Assert.Equal(Photo, Fetch(picture).Content.ReadAsByteArrayAsync().Result);
            byte[] thumbnail = Fetch(picture + "small").Content.ReadAsByteArrayAsync().Result;
            // This finds the first JPEG start-of-frame marker, FF C0 for baseline or FF C2 for
            // progressive. The range stops 9 bytes before the end, so reading up to sof+8 stays in
            // bounds.
            int sof = Enumerable.Range(0, thumbnail.Length - 9).First(i => thumbnail[i] == 0xFF && (thumbnail[i + 1] == 0xC0 || thumbnail[i + 1] == 0xC2));
            // In a start-of-frame segment, the marker and length fill 4 bytes and precision fills
            // 1, so the height sits big-endian at sof+5 and sof+6. Bytes 00 64 give 0*256+100 =
            // 100.
            Assert.Equal(100, thumbnail[sof + 5] * 256 + thumbnail[sof + 6]);
            // The width follows the height, at sof+7 and sof+8.
            Assert.Equal(100, thumbnail[sof + 7] * 256 + thumbnail[sof + 8]);
        }

        [Fact]
        public void UploadRefusesOtherFileTypesAndAsksForATag()
        {
            // A .txt file holding the bytes "AB" is refused, and the page comes back with the lbl
            // label.
            string page = Text(PostBack("upload_images.aspx", new() { [Content + "txt_about"] = "notes", [Content + "btn_upload"] = "Upload" },
                (Content + "fileUploadImage", "notes.txt", new byte[] { 65, 66 })));
            Assert.Contains("id=\"ctl00_ContentPlaceHolderHeader_lbl\"", page);
            Assert.DoesNotContain("id=\"ctl00_ContentPlaceHolderHeader_lbl\"", Get("upload_images.aspx"));

            // A valid photo with an empty tag is refused too; the tag box then shows "Enter tag".
            page = Text(PostBack("upload_images.aspx", new() { [Content + "txt_about"] = "", [Content + "btn_upload"] = "Upload" },
                (Content + "fileUploadImage", "photo.png", Photo)));
            Assert.Contains("value=\"Enter tag\"", page);
        }

        [Fact]
        public void UploadedVideoOpensItsPageAndIsStored()
        {
            string video = UploadVideo(Unique("clip"));
            Assert.Equal(HttpStatusCode.OK, Fetch(video).StatusCode);
            // This post sends no file part at all. An empty tag alone is enough to bring back the
            // "Enter tag" prompt.
            string page = Text(PostBack("upload_video.aspx", new() { [Content + "txt_about"] = "", [Content + "btn_upload"] = "Upload" }));
            Assert.Contains("value=\"Enter tag\"", page);
        }

        [Fact]
        public void HomePageShowsTheNewestThumbnailsAndVideos()
        {
            string picture = UploadPicture(Unique("home"));
            string video = UploadVideo(Unique("home"));
            string home = Get("Default.aspx");
            // The newest picture is listed by its thumbnail address, the picture address plus
            // "small".
            Assert.Contains("class='imageURL'>" + picture + "small</div>", home);
            Assert.Contains("class='movieURL'>" + video + "</div>", home);
            // The page script strips a trailing "small" from a thumbnail address to rebuild the
            // picture page link, then encodes it with encodeURIComponent.
            Assert.Contains("'picture_uploaded.aspx?picUrl=' + encodeURIComponent(url.replace(/small$/, ''))", home);
            Assert.Contains("'video_uploaded.aspx?videoUrl=' + encodeURIComponent(url)", home);
        }
    }
}
