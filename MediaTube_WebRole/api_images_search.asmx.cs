/*
 * Answers a request with an XML list of image matches. The search query-string value is passed to
 * blob.blobSearch along with "images" and "large", and each returned pair is written as an image
 * element.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;

namespace MediaTube_WebRole
{
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [WebService(Namespace = "http://tempuri.org/")]
    public class api_images_search: IHttpHandler
    {

        #region IHttpHandler Members

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/xml";
            blob newBlob = new blob();
            // A missing search parameter passes null to blobSearch.
            Dictionary<string, string> items = newBlob.blobSearch("images", context.Request.QueryString["search"], "large");

            context.Response.Write("<mediatubeimages>");
            foreach (KeyValuePair<string, string> pair in items)
            {
                // SecurityElement.Escape replaces XML special characters, including apostrophes,
                // so keys and values stay inside their attributes.
                context.Response.Write("<image url='" + System.Security.SecurityElement.Escape(pair.Value) + "' tag='" + System.Security.SecurityElement.Escape(pair.Key) + "'></image>");
            }
            context.Response.Write("</mediatubeimages>");
        }

        public bool IsReusable
        {
            // False makes ASP.NET create a new handler instance for each request.
            get { return false; }
        }

        #endregion
    }
}
