/*
 * Table-storage entity for one comment, holding its text and the URL of the image or video it
 * belongs to. The pages build new comments with the four-argument constructor before saving them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Samples.ServiceHosting.StorageClient;

namespace MediaTube_WebRole
{
    public class CommentsTable : TableStorageEntity
    {
        private string m_Comment;
        private string m_imageURL;
        public string Comment
        {
            get { return this.m_Comment; }
            set { this.m_Comment = value; }
        }
        public string ImageURL
        {
            get { return this.m_imageURL; }
            set { this.m_imageURL = value; }
        }
        public CommentsTable(string containerName, string rowKey, string comment, string imgURL)
        {
            // Pages pass "images" or "videos" here, so comments are grouped by media kind, while
            // every lookup filters on ImageURL instead.
            this.PartitionKey = containerName;
            this.RowKey = rowKey;
            this.Comment = comment;
            this.ImageURL = imgURL;
        }
        /// <summary>
        /// The parameterless form lets the table client create instances while reading query
        /// results; {0:d10} pads the ticks to at least ten digits.
        /// </summary>
        public CommentsTable() : base("", string.Format("{0:d10}", DateTime.Now.Ticks)) { }
    }  
}
