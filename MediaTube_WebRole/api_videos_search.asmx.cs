/*
 * Answers a request with an XML list of the videos whose tag matches the search query-string
 * value, taken from the videos blob container.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace MediaTube_WebRole
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class api_videos_search : System.Web.IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/xml";

            blob b = new blob();

            // With "large" every match is returned; a missing or one-letter search matches nothing
            // and gives an empty mediatubevideos element.
            Dictionary<string, string> keyValue = b.blobSearch("videos", context.Request.QueryString["search"],"large");

            context.Response.Write("<mediatubevideos>");

            foreach (KeyValuePair<string, string> pair in keyValue)
            {
                // SecurityElement.Escape turns quotes, ampersands and angle brackets into
                // entities, so a URI or name cannot break out of the single-quoted attributes.
                context.Response.Write("<video url='" + System.Security.SecurityElement.Escape(pair.Value) + "' tag='" + System.Security.SecurityElement.Escape(pair.Key) + "'></video>");
            }

            context.Response.Write("</mediatubevideos>");

        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
