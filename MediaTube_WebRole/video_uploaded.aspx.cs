/*
 * Plays the video named by the videoUrl query value and stores comments against it. This file also
 * defines CommentsTableConf, the table context that every comment page uses to read and add rows
 * in the commentsTables table.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace MediaTube_WebRole
{
    public partial class video_uploaded : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The source is set on every request, so postbacks keep the player on the same URL.
            MediaPlayer_play.MediaSource = Request.QueryString["videoUrl"];
            this.btn_VideoEdit.Click += new EventHandler(btn_VideoEdit_Click);
            this.btn_PostComment.Click += new EventHandler(btn_PostComment_Click);                
        }

        private void btn_PostComment_Click(object sender, EventArgs e)
        {
            CommentsTableConf store = new CommentsTableConf();
            string blob_url = Request.QueryString["videoUrl"];
            // Video comments go in the videos partition but keep their URL in the ImageURL
            // property, which is the field every lookup filters on.
            store.AddObject("commentsTables", new CommentsTable("videos", Guid.NewGuid().ToString(), this.txt_comment.Text, blob_url));                                        
            store.SaveChanges();            
        }

        private void btn_VideoEdit_Click(object sender, EventArgs e)
        {
            string redirectPage = "EditVideo.aspx?videoUrl=" + HttpUtility.UrlEncode(Request.QueryString["videoUrl"]);
            Response.Redirect(redirectPage);
        }

        public void video_EmbededURL()
        {
            // Same entity-escaped embed snippet as in picture_uploaded, here carrying the video
            // URL.
            string embededURL = "&lt;center&gt;&lt;a href='http://photoshare.example'&gt;&lt;img src='" + HttpUtility.HtmlEncode(Request.QueryString["videoUrl"]) + "'  alt='Loading...'&gt;&lt;/a>&lt;/center&gt;";
            Response.Write(embededURL);
        }

        public void video_URL()
        {
            string videoURL = Request.QueryString["videoUrl"];
            Response.Write(HttpUtility.HtmlEncode(videoURL));
        }


        public void ShowComment()
        {                     
            var conf = new CommentsTableConf();
            var comments = from c in conf.commentsTables
                           where c.ImageURL.Equals(Request.QueryString["videoUrl"])
                           select c;
            // Rows are written in the order the service returns them, with no sort applied.
            foreach (CommentsTable comment in comments)
            {
                Response.Write(HttpUtility.HtmlEncode(comment.Comment));
                Response.Write("<br/>");
                Response.Write("<hr/>");                
            }
        }
    }

    /// <summary>
    /// Table data-service context bound to the default table account in configuration; each page
    /// builds a new one for every query or save.
    /// </summary>
    public class CommentsTableConf : Microsoft.Samples.ServiceHosting.StorageClient.TableStorageDataServiceContext
    {
        public CommentsTableConf() : base(Microsoft.Samples.ServiceHosting.StorageClient.StorageAccountInfo.GetDefaultTableStorageAccountFromConfiguration()) { }

        public System.Data.Services.Client.DataServiceQuery<CommentsTable> commentsTables
        {
            // Each read builds a fresh query over the commentsTables table, the same name the
            // AddObject calls use.
            get { return this.CreateQuery<CommentsTable>("commentsTables"); }
        }
    }            
}
