/*
 * Master page that turns the shared search box into a redirect. An empty box does nothing;
 * otherwise the query goes to the site's own search or to the Flickr image page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MediaTube_WebRole
{
    public partial class HeaderFooter : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Wiring happens on every load, including postbacks, so the click is handled when it
            // is raised after load.
            this.btn_SearchMain.Click += new System.EventHandler(btn_SearchMain_Click);
        }

        private void btn_SearchMain_Click(object sender, EventArgs e)
        {

            if (txt_searchMain.Text != "")
            {
                if (radio_MT.Checked)
                {
                    // UrlEncode keeps spaces and ampersands in the search text from breaking the
                    // query string.
                    this.Response.Redirect("searchImagesVideos.aspx?search=" + HttpUtility.UrlEncode(txt_searchMain.Text));
                }
                else
                {
                    this.Response.Redirect("FlickerImages.aspx?search=" + HttpUtility.UrlEncode(txt_searchMain.Text));    
                }
                
            }
        
        }
    }
}
