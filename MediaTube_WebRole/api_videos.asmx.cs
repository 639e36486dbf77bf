/*
 * HTTP handler that serves the videos container as XML, with one video element per blob carrying
 * its name and URL inside a mediatubevideos root.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace MediaTube_WebRole
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class api_videos : System.Web.IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/xml";

            blob b = new blob();

            List<string> blobURL = b.getBlobsURL("videos");

            List<string> blobName = b.getBlobsName("videos");

            context.Response.Write("<mediatubevideos>");

            // The loop pairs the URL and name lists by index and runs over the URL count.
            for (int i = 0; i <= blobURL.Count - 1; i++)
            {

                // SecurityElement.Escape escapes quotes, apostrophes, angle brackets and
                // ampersands, so a value cannot close the single-quoted attributes.
                context.Response.Write("<video name='" + System.Security.SecurityElement.Escape(blobName[i]) + "' url='" + System.Security.SecurityElement.Escape(blobURL[i]) + "'></video>");

            }
            context.Response.Write("</mediatubevideos>");
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler for each request.
                return false;
            }
        }
    }
}
