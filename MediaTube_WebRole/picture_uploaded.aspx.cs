/*
 * Shows one picture named by the picUrl query value, together with its comments. Page_Load points
 * the image at that URL, wires the buttons and binds the list to ShowComment2 on every request.
 * Posting a comment saves a CommentsTable row and rebinds the list so the new text appears. The
 * other public methods write the URL, an embed snippet or the comments straight into the response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace MediaTube_WebRole
{
    public partial class picture_uploaded : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.imgUrl.ImageUrl = Request.QueryString["picUrl"];
            this.btn_ToEditimage.Click += new EventHandler(btn_ToEditimage_Click);
            this.btn_PostComment.Click += new EventHandler(btn_PostComment_Click);

            // Binding also runs on postbacks before any click handler, so the post handler has to
            // bind again after saving.
            list.DataSource = ShowComment2();
            list.DataBind();
        }

        public void ShowComment()
        {
            var conf = new CommentsTableConf();
            var query = from c in conf.commentsTables
                        where c.ImageURL.Equals(Request.QueryString["picUrl"])
                        select c;
            // The table query only filters; the sort by Timestamp, newest first, happens in memory
            // after ToList.
            var comments = query.ToList().OrderByDescending(c => c.Timestamp);
            foreach (CommentsTable comment in comments)
            {
                // Encoding keeps comment text from being rendered as markup.
                Response.Write(HttpUtility.HtmlEncode(comment.Comment));
                Response.Write("<br/>");
                Response.Write("<hr/>");
            }
        }
        public List<string> ShowComment2()
        {
            List<string> listName = new List<string>();
            var conf = new CommentsTableConf();
            var query = from c in conf.commentsTables
                        where c.ImageURL.Equals(Request.QueryString["picUrl"])
                        select c;
            var comments = query.ToList().OrderByDescending(c => c.Timestamp);
            foreach (CommentsTable comment in comments)
            {
                    listName.Add(comment.Comment);
            }
            return listName;
        }

        private void btn_PostComment_Click(object sender, EventArgs e)
        {
            CommentsTableConf store = new CommentsTableConf();
            string blob_url = Request.QueryString["picUrl"];

            // A new GUID gives each comment a distinct row key in the images partition; the table
            // name must match the one CommentsTableConf queries.
            store.AddObject("commentsTables", new CommentsTable("images", Guid.NewGuid().ToString(), this.txt_comment.Text, blob_url));

            store.SaveChanges();
            txt_comment.Text = "Enter Your Comment Here.....";


            list.DataSource = ShowComment2();
            list.DataBind();
        }
        private void btn_ToEditimage_Click(object sender, EventArgs e)
        {
            // The picUrl value is encoded again because Request.QueryString returns it already
            // decoded.
            string redirectPage = "EditImage.aspx?picUrl=" + HttpUtility.UrlEncode(Request.QueryString["picUrl"]);
            Response.Redirect(redirectPage);
        }

        public void image_EmbededURL()
        {
            // The markup is entity-escaped so the page shows the snippet as text to copy instead
            // of rendering it.
            string embededURL = "&lt;center&gt;&lt;a href='http://photoshare.example'&gt;&lt;img src='" + HttpUtility.HtmlEncode(Request.QueryString["picUrl"]) + "'  alt='Loading...'&gt;&lt;/a>&lt;/center&gt;";
            Response.Write(embededURL);
        }

        public void image_URL()
        {
            string imageURL =Request.QueryString["picUrl"];
            Response.Write(HttpUtility.HtmlEncode(imageURL));
        }
    }
}
