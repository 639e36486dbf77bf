/*
 * Builds a slideshow from up to ten uploads. Each file slot is checked, stored through blob under
 * the shared name text, and its URL collected. With at least five stored images the user is sent
 * to SlideShowCarousel with the URLs in the query string; otherwise a note is shown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

namespace MediaTube_WebRole
{
    public partial class createslideshow : System.Web.UI.Page
    {
        /// <summary>
        /// The counter and the list are instance fields, so they start empty on every request,
        /// because each postback gets a new page object.
        /// </summary>
        int countUpload=0;
        List<string>  imgURList= new List<string>();
        protected void Page_Load(object sender, EventArgs e)
        {
            this.btn_create.Click += new EventHandler(btn_create_Click);
        }

        private void btn_create_Click(object sender, EventArgs e)
        {
            // Slots are processed in order, so later slots can overwrite the label and text box
            // state set by earlier ones.
            imageURLs(imageSH(this.FileUpload1));
            imageURLs(imageSH(this.FileUpload2));
            imageURLs(imageSH(this.FileUpload3));
            imageURLs(imageSH(this.FileUpload4));
            imageURLs(imageSH(this.FileUpload5));
            imageURLs(imageSH(this.FileUpload6));
            imageURLs(imageSH(this.FileUpload7));
            imageURLs(imageSH(this.FileUpload8));
            imageURLs(imageSH(this.FileUpload9));
            imageURLs(imageSH(this.FileUpload10));


            string carousel = "";
            int i=0;
            foreach(string url in imgURList){
                i++;
                // Two stored images a and b produce url1=a&&url2=b&&, so the string ends with a
                // trailing separator.
                carousel = carousel + "url" + i + "=" + url + "&&";
            }

            string redirectpage = "SlideShowCarousel.aspx?"+carousel;
            // More than four means five or more stored images; with exactly four, the note is
            // shown and no redirect happens.
            if (countUpload >4)
            {
                Response.Redirect(redirectpage);
            }else
            {
                lbl_note.Visible = true;               
            }
        }

        /// <summary>
        /// Returns the stored image's URL from character 29 onward. It returns an empty string when
        /// the slot has no file, the extension is not an allowed image type, or the name is
        /// missing.
        /// </summary>
        private string imageSH(FileUpload fileToUpload)
        { 
        string returnurl = "";
            if (fileToUpload.HasFile)
            {
                string ext = Path.GetExtension(fileToUpload.FileName);
                ext = ext.ToLower();
                if (ext == ".png" || ext == ".gif" || ext == ".bmp" || ext == ".jpg" || ext == ".jpeg" || ext == ".jpe" || ext == ".jfif" || ext == ".tif" || ext == ".tiff")
                {
                    // The label reflects only the last slot that had a file: a bad slot 3 followed
                    // by a good slot 4 leaves it hidden.
                    lbl.Visible = false;
                    if (txt_about.Text != "" && txt_about.Text != "Enter name here")
                    {                    
                        blob b = new blob();
                        string redirectUrl = b.genImageandThumnail(txt_about.Text, fileToUpload.FileContent);
                        returnurl = redirectUrl.Substring(29);
                    }
                    else
                    {
                        // Once the box holds the prompt text, every later slot fails the same
                        // check, so one missing name skips all remaining uploads.
                        txt_about.Text = "Enter name here";
                        txt_about.ForeColor = Color.Red;
                    }    
                }
                else
                {
                    lbl.Visible = true;
                }
            }

            return returnurl;
        }
        /// <summary>
        /// Empty strings from imageSH are skipped, so the counter counts only stored images.
        /// </summary>
        private void imageURLs(string imgUrl)
        {
            if(imgUrl != "")
            {
                imgURList.Add(imgUrl);
                countUpload++;
            }
        }
    }
}
