// Drives the running site over HTTP as a browser does: GET a page, then post it back with its
// hidden fields (__VIEWSTATE, __EVENTVALIDATION) and checked radio buttons.
using System.Net;
using System.Text.RegularExpressions;

namespace MediaTube.Tests
{
    public static class Site
    {
        public const string Content = "ctl00$ContentPlaceHolderHeader$";
        static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:8080/") };

        static Site()
        {
            foreach (string container in new[] { "images", "videos" })
                PostBack("admin_corner.aspx", new() { ["txt_container"] = container, ["radio_options"] = "create", ["btn_container"] = "Go" });
        }

        public static string Get(string page)
        {
            HttpResponseMessage response = Http.GetAsync(page).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        public static HttpResponseMessage PostBack(string page, Dictionary<string, string> fields, params (string name, string file, byte[] data)[] files)
        {
            string html = Get(page);
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                if (!fields.ContainsKey(m.Groups[1].Value)) form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            foreach (Match m in Regex.Matches(html, "<input[^>]*type=\"radio\"[^>]*name=\"([^\"]+)\" value=\"([^\"]+)\" checked=\"checked\""))
                if (!fields.ContainsKey(m.Groups[1].Value)) form.Add(new StringContent(m.Groups[2].Value), m.Groups[1].Value);
            foreach (var field in fields) form.Add(new StringContent(field.Value), field.Key);
            foreach (var file in files) form.Add(new ByteArrayContent(file.data), file.name, file.file);
            return Http.PostAsync(page, form).Result;
        }

        public static string Text(HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The page that a post back redirected to, relative to the site.</summary>
        public static string Redirect(HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            return new Uri(Http.BaseAddress, response.Headers.Location).PathAndQuery.TrimStart('/');
        }

        public static HttpResponseMessage Fetch(string url)
        {
            return Http.GetAsync(url).Result;
        }

        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static readonly byte[] Photo = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "photo.png"));

        /// <summary>Uploads a picture with the tag and returns the picture's address.</summary>
        public static string UploadPicture(string tag)
        {
            return Upload("upload_images.aspx", tag, "photo.png", Photo, "picture_uploaded.aspx?picUrl=");
        }

        /// <summary>Uploads a video with the tag and returns the video's address.</summary>
        public static string UploadVideo(string tag)
        {
            return Upload("upload_video.aspx", tag, "clip.mp4", new byte[] { 0, 0, 0, 0x18, 0x66, 0x74, 0x79, 0x70 }, "video_uploaded.aspx?videoUrl=");
        }

        /// <summary>Posts the file with the tag and returns the address that the opened page carries, decoded.</summary>
        static string Upload(string uploadPage, string tag, string file, byte[] data, string openedPage)
        {
            var response = PostBack(uploadPage, new() { [Content + "txt_about"] = tag, [Content + "btn_upload"] = "Upload" },
                (Content + "fileUploadImage", file, data));
            string page = Redirect(response);
            Assert.StartsWith(openedPage, page);
            return WebUtility.UrlDecode(page.Substring(openedPage.Length));
        }
    }
}
