/*
 * Stores an uploaded video in the videos container under a name built from the tag, then redirects
 * to video_uploaded with the stored blob's URL. The tag is checked before the file, so a missing
 * tag shows the prompt even when a file is chosen.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;

namespace MediaTube_WebRole
{
    public partial class upload_video : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.btn_upload.Click += new EventHandler(btn_upload_Click);
        }
        
        private void btn_upload_Click(object sender, EventArgs e)
        {
            if (txt_about.Text != "" && txt_about.Text != "Enter tag")
            {
                // With a tag but no file, the handler returns without showing any message.
                if (!fileUploadImage.HasFile) return;
                blob b = new blob();
                string containerName = "videos";
                // The tag text forms the start of the blob name, and GenerateId's value is
                // appended to it.
                string blobId = this.txt_about.Text + b.GenerateId();

                b.CreateBlob(containerName, fileUploadImage.FileContent, blobId, null, txt_about.Text);               
                string redirectUrl = b.blobProperties(containerName, blobId);
                string redirectPage = "video_uploaded.aspx?videoUrl=" + HttpUtility.UrlEncode(redirectUrl);
                Response.Redirect(redirectPage);
            }
            else
            {
                txt_about.Text = "Enter tag";
                txt_about.ForeColor = Color.Red;
            }

           
        }
    }
}
