/*
 * Stores one uploaded image with a tag through blob.genImageandThumnail and redirects to the URL
 * it returns. A missing file does nothing, a non-image extension shows the error label, and a
 * missing tag puts a red prompt in the tag box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Samples.ServiceHosting.StorageClient;
using System.IO;
using System.Drawing;

namespace MediaTube_WebRole
{
    public partial class upload_images : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            this.btn_upload.Click += new EventHandler(btn_upload_Click);
        }

        private void btn_upload_Click(object sender, EventArgs e)
        {
            if (fileUploadImage.HasFile)
            {
                String fileExtension = Path.GetExtension(fileUploadImage.FileName);
                // Lowercasing makes the extension check case-insensitive, so .JPG passes.
                fileExtension = fileExtension.ToLower();

                if (fileExtension == ".png" || fileExtension == ".gif" || fileExtension == ".bmp" || fileExtension == ".jpg" || fileExtension == ".jpeg" || fileExtension == ".jpe" || fileExtension == ".jfif" || fileExtension == ".tif" || fileExtension == ".tiff")
                {
                    // The prompt text counts as no tag, so resubmitting without editing it fails
                    // again.
                    if (txt_about.Text != "" && txt_about.Text != "Enter tag")
                    {                    
                        blob b = new blob();
                        string redirectUrl = b.genImageandThumnail(txt_about.Text,fileUploadImage.FileContent);
                        Response.Redirect(redirectUrl);
                    }
                    else
                    {
                        txt_about.Text = "Enter tag";
                        txt_about.ForeColor = Color.Red;
                    }
                }
                else
                {
                    lbl.Visible = true;
                }
            }

        }
    }
}
