/*
 * Builds the home page's two lists of div elements, one for video entries and one for image
 * entries, from dictionaries returned by blob. Each entry is HTML-encoded and the finished strings
 * are assigned to page controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Specialized;
using Microsoft.Samples.ServiceHosting.StorageClient;

namespace MediaTube_WebRole
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            blob newBlob = new blob();


            //Get the image list
            var renderImageTagList = "";
            var renderVideoTagList = "";
            StringDictionary imgUrlList = newBlob.getLatestTenItemsBlobs("images", "images");
            StringDictionary vidUrlList = newBlob.getLatestTenItemsBlobs("videos", "videos");

            // StringDictionary returns its keys lowercased, so the div ids come out lowercase.
            foreach (string v in vidUrlList.Keys)
            {
                if (v != null)
                {
                    // The key becomes the div id and the value becomes its text.
                    renderVideoTagList = renderVideoTagList + "<div id='" + HtmlText(v) + "'class='movieURL'>" + HtmlText(vidUrlList[v]) + "</div>";
                }
            }

            //Generate the div list of img tag           
            foreach (string s in imgUrlList.Keys)
            {
                if (s != null)
                {
                    renderImageTagList = renderImageTagList + "<div id='" + HtmlText(s) + "'class='imageURL'>" + HtmlText(imgUrlList[s]) + "</div>";
                }
            }

            renderVideoTag.Text = renderVideoTagList;
            renderImageTag.Text = renderImageTagList;
        }

        private static string HtmlText(string value)
        {
            // Null becomes empty text. The apostrophe replacement stops a value from closing the
            // single-quoted id attribute, so a'b becomes a&#39;b.
            return HttpUtility.HtmlEncode(value ?? "").Replace("'", "&#39;");
        }
    }

}
