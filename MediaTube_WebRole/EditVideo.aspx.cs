/*
 * Carries the videoUrl query value into the page as a hidden paragraph with id HiddenVideoUrl,
 * HTML-encoded so the value cannot inject markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace MediaTube_WebRole
{
    public partial class EditVideo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String videoURL = Request.QueryString["videoUrl"];
            // Absolute positioning and hidden visibility keep the paragraph out of the visible
            // layout.
            Response.Write("<p id='HiddenVideoUrl' style='visibility:hidden;position:absolute;'>" + HttpUtility.HtmlEncode(videoURL) + "</p>");        

        }
    }
}
