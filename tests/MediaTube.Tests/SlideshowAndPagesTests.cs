// Tests of the slideshow, the Flickr search and the plain pages.
using System.Net;
using static MediaTube.Tests.Site;

namespace MediaTube.Tests
{
    public class SlideshowAndPagesTests
    {
        /// <summary>
        /// One file field is built per picture, named FileUpload1 to FileUploadN, each sending the
        /// same bytes under the given file name. The raw response is returned so each test can read
        /// either the redirect or the re-rendered page.
        /// </summary>
        static HttpResponseMessage CreateSlideshow(string name, int pictures, string fileName = "photo.png")
        {
            var files = Enumerable.Range(1, pictures).Select(i => (Content + "FileUpload" + i, fileName, Photo)).ToArray();
            return PostBack("createslideshow.aspx", new() { [Content + "txt_about"] = name, [Content + "btn_create"] = "Create slideshow" }, files);
        }

        [Fact]
        public void FivePicturesAndANameOpenTheSlideshow()
        {
            string page = Redirect(CreateSlideshow(Unique("show"), 5));
            Assert.StartsWith("SlideShowCarousel.aspx?url1=", page);
            // The carousel query joins its parts with "&&", so splitting on it and dropping empty
            // entries gives one "urlN=address" part per picture. For example, "url1=a&&url2=b"
            // gives "url1=a" and "url2=b".
            var urls = page.Substring("SlideShowCarousel.aspx?".Length).Split("&&", StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(5, urls.Length);
            for (int i = 0; i < 5; i++)
            {
                Assert.StartsWith("url" + (i + 1) + "=", urls[i]);
                // Each value after the first '=' is URL-decoded and fetched. Its bytes must equal
                // Photo, so every stored picture is an unchanged copy of the upload.
                Assert.Equal(Photo, Fetch(WebUtility.UrlDecode(urls[i].Substring(urls[i].IndexOf('=') + 1))).Content.ReadAsByteArrayAsync().Result);
            }
            Assert.Contains("<param name=\"source\" value=\"/ClientBin/SlideShow.xap\" />", Get(page));
        }

        [Fact]
        public void SlideshowNeedsFivePicturesOfTheRightTypeAndAName()
        {
            // Four pictures are one short, so the page is shown again with the lbl_note label.
            string html = Text(CreateSlideshow(Unique("show"), 4));
            Assert.Contains("id=\"ctl00_ContentPlaceHolderHeader_lbl_note\"", html);
            // A fresh GET has no lbl_note, so the label above can only come from the failed post.
            Assert.DoesNotContain("id=\"ctl00_ContentPlaceHolderHeader_lbl_note\"", Get("createslideshow.aspx"));
            Assert.Contains("value=\"Enter name here\"", Text(CreateSlideshow("", 5)));
            // A .txt file fails the type check and brings up the lbl label instead.
            Assert.Contains("id=\"ctl00_ContentPlaceHolderHeader_lbl\"", Text(CreateSlideshow(Unique("show"), 5, "notes.txt")));
        }

        [Fact]
        public void FlickrSearchShowsTheMatchingPhotos()
        {
            // The searchWhere field set here takes the place of the radio button the page has
            // checked, because PostBack skips any radio group already named in the fields.
            var search = PostBack("Default.aspx", new() { ["ctl00$txt_searchMain"] = "forest", ["ctl00$searchWhere"] = "radio_Flicker", ["ctl00$btn_SearchMain"] = "Search" });
            string page = Redirect(search);
            Assert.Equal("FlickerImages.aspx?search=forest", page);
            string html = Get(page);
            // The photo and its caption come from a local service on port 10010. The match must
            // show the picture followed by its title.
            Assert.Contains("<img src='http://127.0.0.1:10010/photos/forest.png'/><br/>Green forest path", html);
            Assert.DoesNotContain("sunset.png", html);
            // A term with no match renders no img tags at all.
            Assert.DoesNotContain("<img src=", Get("FlickerImages.aspx?search=nothinglikethis"));
        }

        [Theory]
        [InlineData("code.aspx")]
        [InlineData("contact.aspx")]
        [InlineData("developer.aspx")]
        [InlineData("pictureoftheday.aspx")]
        public void PlainPagesOpenUnderTheMaster(string page)
        {
            string html = Get(page);
            // The master page's search box is present, which shows the page was rendered inside
            // the master.
            Assert.Contains("id=\"ctl00_txt_searchMain\"", html);
        }
    }
}
