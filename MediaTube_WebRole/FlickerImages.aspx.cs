/*
 * Queries the Flickr photo search API for the text in the search query-string value and writes
 * each returned photo into the response as a floating box holding its medium-size image and its
 * title.
 */
using System;
using System.Web.Configuration;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Xml.Linq;

namespace MediaTube_WebRole
{
    public partial class FlickerImages : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void printImages()
        {
            string search = Request.QueryString["search"];
            // The endpoint and key come from appSettings, and asking for extras=url_m makes each
            // photo element carry the url_m attribute that is read below.
            string requestUrl = WebConfigurationManager.AppSettings["FlickrApiUrl"] + "?method=flickr.photos.search&api_key=" + HttpUtility.UrlEncode(WebConfigurationManager.AppSettings["FlickrApiKey"])
                + "&text=" + HttpUtility.UrlEncode(search) + "&extras=url_m";

            WebClient client = new WebClient();
            XDocument answer = XDocument.Parse(client.DownloadString(requestUrl));

            foreach (XElement photo in answer.Descendants("photo"))
            {
                Response.Write("<div style='float:left;margin-right:15px;margin-bottom:15px;'>");
                // Both attributes are encoded before they are written, so a title containing
                // markup shows as text.
                Response.Write("<img src='" + HttpUtility.HtmlAttributeEncode((string)photo.Attribute("url_m")) + "'/>");
                Response.Write("<br/>");
                Response.Write(HttpUtility.HtmlEncode((string)photo.Attribute("title")));
                Response.Write("</div>");
            }
        }
    }
}
