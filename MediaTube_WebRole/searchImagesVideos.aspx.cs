/*
 * Renders search results for the search query value. printImages lists matching images from the
 * images container as linked thumbnails, each with its tag and comment count. printVideos lists
 * matching videos as links to video_uploaded.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

namespace MediaTube_WebRole
{
    public partial class searchimage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void printImages()
        {
            blob b = new blob();

            // Each key is shown as the tag text and its value is used as the thumbnail source; a
            // Dictionary holds each key only once.
            Dictionary<string, string> keyValue = b.blobSearch("images", Request.QueryString["search"],"small");

            foreach (KeyValuePair<string, string> pair in keyValue)
            {
                TableUtility tu = new TableUtility();
                int len = pair.Value.Length;
                // Drops the last five characters of the thumbnail URL to get the URL used for the
                // comment count and the detail link; a 45-character value keeps its first 40.
                string picURL = pair.Value.Remove(len - 5);
                string totalComment = tu.TotalCommentOnImage(picURL);
                Response.Write("<div style='float:left;margin-right:15px;margin-bottom:15px;'>");
                // The link uses picURL while picture_uploaded reads picUrl; ASP.NET matches
                // query-string keys without regard to case.
                Response.Write("<a href='picture_uploaded.aspx?picURL=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(picURL)) + "'>");
                Response.Write("<img width='200' height='200' src='" + HttpUtility.HtmlAttributeEncode(pair.Value) + "'/>");
                Response.Write("</a>");
                Response.Write("<br/>");                               
                Response.Write("Recent Comments : " + totalComment);
                Response.Write("<br/>");
                
                Response.Write("Tags : " + HttpUtility.HtmlEncode(pair.Key));                                                              
                Response.Write("</div>");
            }
        }
        public void printVideos()
        {
            blob b = new blob();
            Dictionary<string, string> result = b.blobSearchVideos("videos", Request.QueryString["search"]);

            foreach (KeyValuePair<string, string> pair in result)
            {
                // The URL is URL-encoded for the query string, then attribute-encoded for the
                // single-quoted href.
                Response.Write("<a href='video_uploaded.aspx?videoUrl=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(pair.Value)) + "'>"); 
                Response.Write(HttpUtility.HtmlEncode(pair.Key));                
                Response.Write("</a>");
                Response.Write("<br />");
            }
        }
    }
}
