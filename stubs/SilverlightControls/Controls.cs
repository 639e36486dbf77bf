// Stand-in for the Silverlight SDK's ASP.NET controls (not served): Silverlight renders the
// plug-in's object for its .xap; MediaPlayer renders an HTML5 video of its MediaSource.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.SilverlightControls
{
    public class Silverlight : WebControl
    {
        public string Source { get; set; }
        public string MinimumVersion { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<object id=\"" + ClientID + "\" data=\"data:application/x-silverlight-2,\" type=\"application/x-silverlight-2\" width=\"" + Width + "\" height=\"" + Height + "\">");
            writer.Write("<param name=\"source\" value=\"" + HttpUtility.HtmlAttributeEncode(ResolveUrl(Source)) + "\" />");
            if (!string.IsNullOrEmpty(MinimumVersion)) writer.Write("<param name=\"minRuntimeVersion\" value=\"" + HttpUtility.HtmlAttributeEncode(MinimumVersion) + "\" />");
            writer.Write("<param name=\"autoUpgrade\" value=\"true\" />Get Microsoft Silverlight to run this application.</object>");
        }
    }

    public class MediaPlayer : WebControl
    {
        public string MediaSource { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            // The SDK's MediaPlayer plays MediaSource in a Silverlight-based player, while here
            // the browser's own video element plays it.
            writer.Write("<video id=\"" + ClientID + "\" controls=\"controls\" src=\"" + HttpUtility.HtmlAttributeEncode(MediaSource ?? "") + "\" width=\"" + Width + "\" height=\"" + Height + "\"></video>");
        }
    }
}
